/*
 * Code-behind for the side menu: Init keeps the owning tabbed page, then creates and binds the
 * view model once and reloads it on every call. List taps are routed by item type to a pushed web
 * view, a platform-specific map or the login page, which receives the same view model.
 */
using System;
using System.Threading.Tasks;
using SyriLio.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuPage : ContentPage
    {
        private MenuViewModel ViewModel;
        private MainTabbedPage MainTabbedPage;
        public Pages.IWebContainerPage ParentPage { get; set; }

        public MenuPage()
        {
            InitializeComponent();
        }

        public async Task Init(MainTabbedPage parent)
        {
            
            MainTabbedPage = parent;

            // Pauses about 300 ms in total before loading; this first half blocks the calling
            // thread.
            Task.Delay(150).Wait();
            await Task.Delay(150);

            // Reusing one instance keeps the bindings and any login page on the same object.
            if (ViewModel == null)
            {
                ViewModel = new MenuViewModel();
                BindingContext = ViewModel;
                await ViewModel.Init();
            } else  {
               await ViewModel.Init();
            }


        }		

		protected override void OnAppearing()
		{
			base.OnAppearing();


        }

        private async void OpenMaps()
        {
            // Only these two platforms are handled; elsewhere a tap does nothing.
            if (Device.RuntimePlatform == Device.Android)
            {
                DependencyService.Get<IMobileService>().ShowMaps();
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                await Navigation.PushAsync(new MapPage());
            }
        }

        protected void LoadWithBackButton(string requestUrl)
        {
            // Marshals the push to the main thread; the method returns before the page appears.
            Device.BeginInvokeOnMainThread(async () => {

                var webViewPage = new WebViewPage(requestUrl);
                await Navigation.PushAsync(webViewPage);

            });
        }

        async void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {

            // Types without a case are ignored.
            switch ((e.Item as MenuItem).Type)
            {
                case MenuItemType.CONTACT:
                    LoadWithBackButton(Constants.CONTACT_URL);
                    break;

                case MenuItemType.OFFERS:
                    LoadWithBackButton(Constants.OFFERS_URL);
                    break;

                case MenuItemType.IMPRINT:
                    LoadWithBackButton(Constants.IMPRINT_URL);
                    break;

                case MenuItemType.DATASECURITY:
                    LoadWithBackButton(Constants.PRIVACY_PROTECTION_URL);
                    break;

                case MenuItemType.MAPS:
                    OpenMaps();
                    break;
                case MenuItemType.LOGIN:
                    // Init must have run first, because it sets MainTabbedPage and ViewModel.
                    MainTabbedPage.SetForceReload(true);
                    await Navigation.PushAsync(new LoginPage(ViewModel));
                    break;
            }
        }
    }
}
