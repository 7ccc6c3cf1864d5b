/*
 * Wraps the plugin web view behind IWebViewControl for iOS. It turns the plugin's started,
 * completed and error events into the interface's argument-free handlers. Every navigation request
 * is screened as it starts. A request that should be cancelled is stopped and its URL is passed to
 * ParentPage to act on. LoadingFinished records that a page has completed once, and Load uses it
 * to choose how to reload.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SyriLio.Pages.WebViewControl.iOS
{
    public class WebViewIOS : Xam.Plugin.WebView.Abstractions.FormsWebView, IWebViewControl
    {
        public bool IsActive { get; set; }
        public string Url { get; set; }
        public bool LoadingFinished { get; set; }
        public IWebContainerPage ParentPage { get; set; }

        public event IOnNavigationStartedHandler OnNavigationStartedHandler;
        public event IOnNavigationCompletedHandler OnNavigationCompletedHandler;
        public event IOnNavigationErrorHandler OnNavigationErrorHandler;

        public WebViewIOS()
        {
            OnNavigationCompleted += WebView_OnNavigationCompleted;
            OnNavigationStarted += WebView_OnNavigationStarted;
            OnNavigationError += WebView_OnNavigationError;
        }

        protected void NavigationStarted(EventArgs e)
        {
            OnNavigationStartedHandler?.Invoke(this, e);
        }

        protected void NavigationCompleted(EventArgs e)
        {
            OnNavigationCompletedHandler?.Invoke(this, e);
        }

        protected void NavigationError(EventArgs e)
        {
            OnNavigationErrorHandler?.Invoke(this, e);
        }

        /// <summary>
        /// This stays true after the first completed navigation, and from then on Load can force a
        /// reload.
        /// </summary>
        private void WebView_OnNavigationCompleted(object sender, string e)
        {
            LoadingFinished = true;
            NavigationCompleted(new EventArgs());
        }

        private void WebView_OnNavigationError(object sender, int e)
        {
            NavigationError(new EventArgs());
        }

        /// <summary>
        /// A cancelled request is still reported as started. The page action is not awaited.
        /// ParentPage must already be assigned by the time a request is cancelled.
        /// </summary>
        private void WebView_OnNavigationStarted(object sender, Xam.Plugin.WebView.Abstractions.Delegates.DecisionHandlerDelegate e)
        {
            e.Cancel = WebActionConstants.ShouldCancelRequest(e.Uri);
            if (e.Cancel)
            {
                ParentPage.PerformActionByUrlAsync(e.Uri);
            }

            NavigationStarted(new EventArgs());
        }

        /// <summary>
        /// This is queued to the main thread and not awaited, so the caller never sees the script's
        /// result or its failure.
        /// </summary>
        public void InjectJavaScript(string script)
        {
            Device.BeginInvokeOnMainThread(async () => await InjectJavascriptAsync(script));
        }

        public async Task<string> GetLocalStorage(string key)
        {
            return await InjectJavascriptAsync($"window.localStorage.getItem('{key}')");
        }

        /// <summary>
        /// Going through about:blank first makes Source really change value, so the page loads
        /// again even when Url is unchanged. Before the first completion, Url is simply assigned.
        /// </summary>
        public void Load(bool forceReload)
        {
            if (LoadingFinished && forceReload)
            {
                Source = "about:blank";
                Source = Url;
            }
            else
            {
                Source = Url;
            }
        }

        public void Hide()
        {
            IsActive = false;
            base.IsVisible = false;
        }

        public void Show()
        {
            base.IsVisible = true;
            IsActive = true;
        }

        public void PerformBack()
        {
            base.GoBack();
        }
    }
}
