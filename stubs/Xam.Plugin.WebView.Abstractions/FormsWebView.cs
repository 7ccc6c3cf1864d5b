// Stand-in for Xam.Plugin.WebView's FormsWebView: the view keeps its Source; a platform renderer
// loads it, reports navigation through the Handle* methods and serves the JavaScript and back
// requests, as the plugin's renderers do.
using System;
using System.Threading.Tasks;
using Xam.Plugin.WebView.Abstractions.Delegates;
using Xam.Plugin.WebView.Abstractions.Enumerations;
using Xamarin.Forms;

namespace Xam.Plugin.WebView.Abstractions
{
    public class FormsWebView : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(
            nameof(Source), typeof(string), typeof(FormsWebView), null);

        public string Source
        {
            get { return (string)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public WebViewContentType ContentType { get; set; }

        public event EventHandler<DecisionHandlerDelegate> OnNavigationStarted;

        public event EventHandler<string> OnNavigationCompleted;

        public event EventHandler<int> OnNavigationError;

        /// <summary>Set by the renderer: runs the script in the page and gives its result.</summary>
        public Func<string, Task<string>> OnJavascriptInjectionRequest { get; set; }

        /// <summary>Raised for the renderer to go back in the page history.</summary>
        public event EventHandler OnBackRequested;

        public async Task<string> InjectJavascriptAsync(string js)
        {
            return OnJavascriptInjectionRequest == null ? string.Empty : await OnJavascriptInjectionRequest(js);
        }

        public void GoBack()
        {
            OnBackRequested?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The renderer asks before loading uri; a handler may cancel it.</summary>
        public DecisionHandlerDelegate HandleNavigationStartRequest(string uri)
        {
            var handler = new DecisionHandlerDelegate { Uri = uri };
            OnNavigationStarted?.Invoke(this, handler);
            return handler;
        }

        public void HandleNavigationCompleted(string uri)
        {
            OnNavigationCompleted?.Invoke(this, uri);
        }

        public void HandleNavigationError(int errorCode)
        {
            OnNavigationError?.Invoke(this, errorCode);
        }
    }
}

namespace Xam.Plugin.WebView.Abstractions.Delegates
{
    public class DecisionHandlerDelegate
    {
        public string Uri { get; set; }

        public bool Cancel { get; set; }
    }
}

namespace Xam.Plugin.WebView.Abstractions.Enumerations
{
    public enum WebViewContentType
    {
        Internet
    }
}
