/*
 * Loads the stored address into the embedded web view each time the page appears, keeping the
 * spinner shown until a navigation completes and then switching to the web content.
 */
using Lottie.Forms;
using Xam.Plugin.WebView.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebViewPage: ContentPage
    {
        private string Url;

        public WebViewPage(string url) : base()
        {
            InitializeComponent();
            Url = url;
        }

        #region Lifecycle

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribed before setting Source so this load's completion is caught; the matching
            // unsubscribe in OnDisappearing keeps one handler per appearance.
            WebView.OnNavigationCompleted += WebView_OnNavigationCompleted;
            WebView.Source = Url;
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            WebView.OnNavigationCompleted -= WebView_OnNavigationCompleted;
        }

        #endregion

        #region Webview Methods

        /// <summary>
        /// Runs for every completed navigation while subscribed, so repeated calls just reapply the
        /// same visibility.
        /// </summary>
        private void WebView_OnNavigationCompleted(object sender, string e)
        {
            ActivityIndicator.Pause();
            ActivityIndicator.IsVisible = false;
            LoadingContainer.IsVisible = false;
            WebViewLayout.IsVisible = true;
            this.ErrorView.IsVisible = false;
        }

        #endregion
    }
}
