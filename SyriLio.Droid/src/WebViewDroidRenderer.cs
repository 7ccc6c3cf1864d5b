/*
 * Gives WebViewDroid pages a web view client that sends some links and every load error to the
 * IWebViewService from DependencyService. For each request, WebActionConstants.ShouldCancelRequest
 * decides whether the URL loads normally or is posted as a native action.
 */
using Android.Content;
using Android.Webkit;
using SyriLio.Pages.WebViewControl.Droid;
using SyriLio.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(WebViewDroid), typeof(SyriLio.Droid.WebViewDroidRenderer))]

namespace SyriLio.Droid
{
    /// <summary>
    /// The portals' web view: links that ask for a native action go to IWebViewService instead of loading,
    /// and load errors are reported there.
    /// </summary>
    public class WebViewDroidRenderer : WebViewRenderer
    {
        public WebViewDroidRenderer(Context context) : base(context)
        {
        }

        protected override FormsWebViewClient GetWebViewClient()
        {
            return new NativeActionWebViewClient(this);
        }

        private class NativeActionWebViewClient : FormsWebViewClient
        {
            public NativeActionWebViewClient(WebViewRenderer renderer) : base(renderer)
            {
            }

            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                string url = request.Url.ToString();
                // Returning true keeps the web view from loading this URL. The service receives
                // the full URL instead.
                if (WebActionConstants.ShouldCancelRequest(url))
                {
                    DependencyService.Get<IWebViewService>().PostNative(url);
                    return true;
                }

                // Any other URL keeps the normal Forms handling.
                return base.ShouldOverrideUrlLoading(view, request);
            }

            public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
            {
                // The base handler runs before the error is posted to the service.
                base.OnReceivedError(view, request, error);
                DependencyService.Get<IWebViewService>().PostError();
            }
        }
    }
}
