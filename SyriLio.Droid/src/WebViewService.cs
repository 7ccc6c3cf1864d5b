using System;
using SyriLio.Services;

[assembly: Xamarin.Forms.Dependency(typeof(SyriLio.Droid.WebViewService))]

namespace SyriLio.Droid
{
    /// <summary>
    /// Passes what the web view renderer reports (native links, load errors) to the web view shown.
    /// </summary>
    public class WebViewService : IWebViewService
    {
        public Action<PostNativeArgs> OnNative { get; set; }
        public Action OnError { get; set; }

        public void PostNative(string url)
        {
            OnNative?.Invoke(new PostNativeArgs(url));
        }

        public void PostError()
        {
            OnError?.Invoke();
        }
    }
}
