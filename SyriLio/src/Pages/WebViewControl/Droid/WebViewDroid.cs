/*
 * Wraps the Forms web view behind IWebViewControl for Android. Completion comes from the Navigated
 * event. Special links and errors come through callbacks on IWebViewService, and the view
 * registers them when it is shown. Several views may share that service, so each callback checks
 * IsActive, and the view that called Show last owns the callbacks. On an error the view hides
 * itself and raises NavigationError.
 */
using SyriLio.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SyriLio.Pages.WebViewControl.Droid
{
    public class WebViewDroid : Xamarin.Forms.WebView, IWebViewControl
    {
        public bool IsActive { get; set; }
        public string Url { get; set; }
        public bool LoadingFinished { get; set; }
        public IWebContainerPage ParentPage { get; set; }

        public event IOnNavigationStartedHandler OnNavigationStartedHandler;
        public event IOnNavigationCompletedHandler OnNavigationCompletedHandler;
        public event IOnNavigationErrorHandler OnNavigationErrorHandler;

        public WebViewDroid()
        {
            Navigated += WebView_Navigated;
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
        /// This runs for every finished navigation, and LoadingFinished then allows Load to reload
        /// through script.
        /// </summary>
        private void WebView_Navigated(object sender, WebNavigatedEventArgs e)
        {
            LoadingFinished = true;
            NavigationCompleted(new EventArgs());
        }

        /// <summary>
        /// The script runs on the main thread without being awaited. A NullReferenceException from
        /// the evaluation is only written to the console.
        /// </summary>
        public void InjectJavaScript(string script)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    await EvaluateJavaScriptAsync(script);
                }
                catch (NullReferenceException e)
                {
                    Console.WriteLine(e);
                }
            });
        }

        public async Task<string> GetLocalStorage(string key)
        {
            return await EvaluateJavaScriptAsync($"window.localStorage.getItem('{key}')");
        }

        /// <summary>
        /// Load marks the view active before loading. After a first completion, a forced reload is
        /// done in the page with location.reload. Otherwise Url is assigned to Source.
        /// </summary>
        public void Load(bool forceReload)
        {
            IsActive = true;
            if (LoadingFinished && forceReload)
            {
                InjectJavaScript($"window.location.reload(true);");
            }
            else
            {
                Source = Url;
            }
        }

        /// <summary>
        /// Links are only handed to ParentPage while this view is active, so a hidden view sharing
        /// the service ignores them.
        /// </summary>
        private void Handle_OnNative(PostNativeArgs args)
        {
            if (IsActive)
            {
                ParentPage.PerformActionByUrlAsync(args.Url);
            }
        }

        public void Hide()
        {
            IsActive = false;
            base.IsVisible = false;
        }

        /// <summary>
        /// Show replaces the service's callbacks with this view's own handlers, taking them over
        /// from any other view that was shown before.
        /// </summary>
        public void Show()
        {
            DependencyService.Get<IWebViewService>().OnNative = Handle_OnNative;
            DependencyService.Get<IWebViewService>().OnError = () => Handle_OnError();
            base.IsVisible = true;
            IsActive = true;
        }

        public void PerformBack()
        {
            base.GoBack();
        }

        /// <summary>
        /// The error is handled only while the view is active. Hide clears IsActive, so later
        /// errors are ignored until the view is shown or loaded again.
        /// </summary>
        private void Handle_OnError()
        {
            if (IsActive)
            {
                Hide();
                NavigationError(new EventArgs());
            }
        }
    }
}
