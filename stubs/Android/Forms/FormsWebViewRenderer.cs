// Stand-in for Xam.Plugin.WebView.Droid's FormsWebViewRenderer: shows a FormsWebView in an
// Android.Webkit.WebView, loads its Source (now and when it changes), reports the navigation to the element
// (started, which may cancel it; completed; error) and serves its JavaScript and back requests.
using System.Threading.Tasks;
using Xam.Plugin.WebView.Abstractions;
using Xam.Plugin.WebView.Droid;
using Xamarin.Forms;
using AWebView = Android.Webkit.WebView;

[assembly: ExportRenderer(typeof(FormsWebView), typeof(FormsWebViewRenderer))]

namespace Xam.Plugin.WebView.Droid
{
    /// <summary>
    /// SetElement wires a Client and the element's callbacks before the first Load. The Client's
    /// failed flag is reset when each page starts, so a page that reported an error does not also
    /// report completion. A Source that is null or whitespace loads nothing.
    /// </summary>
    public class FormsWebViewRenderer : Xamarin.Forms.Platform.Android.IVisualElementRenderer
    {
        private readonly AWebView control;

        public FormsWebViewRenderer(Android.Content.Context context)
        {
            control = new AWebView(context);
        }

        Android.Views.View Xamarin.Forms.Platform.Android.IVisualElementRenderer.View => control;

        void Xamarin.Forms.Platform.Android.IVisualElementRenderer.SetElement(VisualElement element)
        {
            var webView = (FormsWebView)element;
            control.SetWebViewClient(new Client(webView));
            webView.OnJavascriptInjectionRequest = script =>
            {
                var result = new TaskCompletionSource<string>();
                control.EvaluateJavascript(script, result.SetResult);
                return result.Task;
            };
            webView.OnBackRequested += (sender, e) => control.GoBack();
            webView.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == FormsWebView.SourceProperty.PropertyName)
                {
                    Load(webView);
                }
            };
            Load(webView);
        }

        private void Load(FormsWebView webView)
        {
            if (!string.IsNullOrWhiteSpace(webView.Source))
            {
                control.LoadUrl(webView.Source);
            }
        }

        private sealed class Client : Android.Webkit.WebViewClient
        {
            private readonly FormsWebView element;
            private bool failed;

            internal Client(FormsWebView element)
            {
                this.element = element;
            }

            internal override void OnPageStarted(AWebView view, string url)
            {
                failed = false;
                if (element.HandleNavigationStartRequest(url).Cancel)
                {
                    view.StopLoading();
                }
            }

            public override void OnReceivedError(AWebView view, Android.Webkit.IWebResourceRequest request, Android.Webkit.WebResourceError error)
            {
                failed = true;
                element.HandleNavigationError(-1);
            }

            internal override void OnPageFinished(AWebView view, string url)
            {
                if (!failed)
                {
                    element.HandleNavigationCompleted(url);
                }
            }
        }
    }
}
