// Stand-in for Xamarin.Forms.Platform.Android's WebViewRenderer and FormsWebViewClient: the renderer shows a
// Xamarin.Forms WebView in an Android.Webkit.WebView, loads its Source (now and when it changes), serves its
// JavaScript, back and reload requests; the client reports Navigating (a cancel stops the load) and Navigated
// (failed after a load error) to the element.
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AWebView = Android.Webkit.WebView;

[assembly: ExportRenderer(typeof(WebView), typeof(WebViewRenderer))]

namespace Xamarin.Forms.Platform.Android
{
    public class WebViewRenderer : IVisualElementRenderer, IWebViewDelegate
    {
        public WebViewRenderer(global::Android.Content.Context context)
        {
            Control = new AWebView(context);
        }

        public AWebView Control { get; }

        public WebView Element { get; private set; }

        global::Android.Views.View IVisualElementRenderer.View => Control;

        internal IWebViewController ElementController => Element;

        void IVisualElementRenderer.SetElement(VisualElement element)
        {
            Element = (WebView)element;
            Control.SetWebViewClient(GetWebViewClient());
            ElementController.EvalRequested += (sender, e) => Control.EvaluateJavascript(e.Script, null);
            ElementController.EvaluateJavaScriptRequested += script =>
            {
                var result = new TaskCompletionSource<string>();
                Control.EvaluateJavascript(script, result.SetResult);
                return result.Task;
            };
            ElementController.GoBackRequested += (sender, e) => Control.GoBack();
            ElementController.ReloadRequested += (sender, e) => Control.Reload();
            Element.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                {
                    Element.Source?.Load(this);
                }
            };
            Element.Source?.Load(this);
        }

        /// <summary>An empty address loads nothing.</summary>
        public void LoadUrl(string url)
        {
            if (!string.IsNullOrWhiteSpace(url))
            {
                Control.LoadUrl(url);
            }
        }

        /// <summary>Not served: the stand-in web view only loads URLs.</summary>
        public void LoadHtml(string html, string baseUrl)
        {
        }

        protected virtual FormsWebViewClient GetWebViewClient()
        {
            return new FormsWebViewClient(this);
        }
    }

    /// <summary>
    /// This client keeps the base ShouldOverrideUrlLoading, so a link the page starts raises no
    /// Navigating here; the Xamarin.Forms client reports it and honours a cancel.
    /// </summary>
    public class FormsWebViewClient : global::Android.Webkit.WebViewClient
    {
        private readonly WebViewRenderer renderer;
        private WebNavigationResult result;

        public FormsWebViewClient(WebViewRenderer renderer)
        {
            this.renderer = renderer;
        }

        internal override void OnPageStarted(AWebView view, string url)
        {
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            renderer.ElementController.SendNavigating(args);
            result = WebNavigationResult.Success;
            if (args.Cancel)
            {
                view.StopLoading();
            }
        }

        public override void OnReceivedError(AWebView view, global::Android.Webkit.IWebResourceRequest request, global::Android.Webkit.WebResourceError error)
        {
            // Any error marks the load failed, whatever request it concerns; Xamarin.Forms does so
            // only for the page's own URL.
            result = WebNavigationResult.Failure;
        }

        internal override void OnPageFinished(AWebView view, string url)
        {
            // Only CanGoBack is updated; Xamarin.Forms also updates CanGoForward.
            renderer.ElementController.CanGoBack = view.CanGoBack;
            renderer.ElementController.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, result));
        }
    }
}
