/*
 * Keeps a shared MenuViewModel in step with three authenticator services and handles the page's
 * login actions. The view-model constructor resolves each service through DependencyService and
 * subscribes to its Authenticated and LoggedOut events. Each handler sets that service's flag,
 * keeps LoggedIn true while any service is signed in, and takes Name from a service only when no
 * other one is signed in. LoginTK, LoginEnergy and LoginMofu log out or reset web state through
 * WebContainerPage, and the first two persist flags in Application.Current.Properties and then
 * call their authenticated handler directly.
 */
using System;
using System.Threading.Tasks;
using SyriLio.Services.AuthService;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        /// <summary>
        /// Written by every event handler below, which assume the view-model constructor has set
        /// it; the parameterless constructor leaves it null.
        /// </summary>
        MenuViewModel ViewModel;
        IAuthenticatorService tkAuthService;
        IAuthenticatorService energyAuthService;
        IAuthenticatorService mofuAuthService;

        /// <summary>
        /// Resolves no services and subscribes to no events, so none of the handlers below will be
        /// raised from here.
        /// </summary>
        public LoginPage()
        {
            InitializeComponent();
        }

        public LoginPage(MenuViewModel viewModel)
        {
            InitializeComponent();

            // Resolved by concrete type; the handlers resolve the services again instead of
            // reading these fields, except LoginMofu.
            tkAuthService = DependencyService.Get<TKAuthenticatorService>();
            energyAuthService = DependencyService.Get<EAuthenticatorService>();
            mofuAuthService = DependencyService.Get<MofuAuthenticatorService>();

            tkAuthService.Authenticated += OnAuthenticatedTK;
            tkAuthService.LoggedOut += OnLoggedOutTK;

            energyAuthService.Authenticated += OnAuthenticatedEnergy;
            energyAuthService.LoggedOut += OnLoggedOutEnergy;

            mofuAuthService.Authenticated += OnAuthenticatedMofu;
            mofuAuthService.LoggedOut += OnLoggedOutMofu;

            ViewModel = viewModel;
            // XAML bindings on this page read the same view model that the handlers update.
            BindingContext = ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void OnLoggedOutEnergy(object sender, EventArgs e)
        {
            // LoggedIn and Name are cleared only when neither other service is signed in; e.g.
            // with TK and Energy signed in, an Energy logout clears only IsLoggedInEnergy.
            ViewModel.IsLoggedInEnergy = false;
            if (!ViewModel.IsLoggedInTK && !ViewModel.IsLoggedInMofu)
            {
                ViewModel.Name = string.Empty;
                ViewModel.LoggedIn = false;
            }
        }

        /// <summary>
        /// Flags are set before the await, so other handlers see them while the username is still
        /// being fetched.
        /// </summary>
        private async void OnAuthenticatedEnergy(object sender, EventArgs e)
        {
            var authService = DependencyService.Get<EAuthenticatorService>();

            ViewModel.IsLoggedInEnergy = true;
            ViewModel.LoggedIn = true;
            if (!ViewModel.IsLoggedInTK && !ViewModel.IsLoggedInMofu)
            {
                // Only a lone signed-in service supplies the name, so a name already shown from TK
                // or Mofu is kept.
                ViewModel.Name = await authService.GetUsernameAsync();
            }
        }

        private async void OnAuthenticatedTK(object sender, EventArgs e)
        {
            var authService = DependencyService.Get<TKAuthenticatorService>();

            ViewModel.IsLoggedInTK = true;
            ViewModel.LoggedIn = true;
            if (!ViewModel.IsLoggedInEnergy && !ViewModel.IsLoggedInMofu)
            {
                ViewModel.Name = await authService.GetUsernameAsync();
            }
        }

        private void OnLoggedOutTK(object sender, EventArgs e)
        {
            ViewModel.IsLoggedInTK = false;
            if (!ViewModel.IsLoggedInEnergy && !ViewModel.IsLoggedInMofu)
            {
                ViewModel.Name = string.Empty;
                ViewModel.LoggedIn = false;
            }
        }

        private async void OnAuthenticatedMofu(object sender, EventArgs e)
        {
            var authService = DependencyService.Get<MofuAuthenticatorService>();

            ViewModel.IsLoggedInMofu = true;
            ViewModel.LoggedIn = true;
            if (!ViewModel.IsLoggedInEnergy && !ViewModel.IsLoggedInTK)
            {
                ViewModel.Name = await authService.GetUsernameAsync();
            }
        }

        private void OnLoggedOutMofu(object sender, EventArgs e)
        {
            ViewModel.IsLoggedInMofu = false;
            if (!ViewModel.IsLoggedInEnergy && !ViewModel.IsLoggedInTK)
            {
                ViewModel.Name = string.Empty;
                ViewModel.LoggedIn = false;
            }
        }

        /// <summary>
        /// Logs TK out if needed, resets the web container, stores TkIsLoggedIn as false, pauses,
        /// and then marks TK signed in through OnAuthenticatedTK.
        /// </summary>
        async void LoginTK(object sender, EventArgs args)
        {
            var authService = DependencyService.Get<TKAuthenticatorService>();
            if (await authService.IsAuthenticatedAsync())
            {
                await authService.LogoutAsync();
            }

            var page = new WebContainerPage();
            WebContainerPage.SetLogoutFonDsl();

            page.ForceReload();

            Xamarin.Forms.Application.Current.Properties["TkIsLoggedIn"] = false;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            // The first pause is awaited; the second blocks the calling thread for another 150 ms.
            await Task.Delay(150);
            Task.Delay(150).Wait();

            OnAuthenticatedTK(null, null);
        }

        async void LoginEnergy(object sender, EventArgs args)
        {
            var authService = DependencyService.Get<EAuthenticatorService>();
            // The result is not used, and no logout is made before the web container is reset.
            await authService.IsAuthenticatedAsync();

            var page = new WebContainerPage();
            WebContainerPage.SetLogoutEnergy();

            page.ForceReload();

            Xamarin.Forms.Application.Current.Properties["EnergyIsLoggedIn"] = false;
            // Both properties are written by the single SavePropertiesAsync call that follows.
            Xamarin.Forms.Application.Current.Properties["ShouldReload"] = true;
            await Xamarin.Forms.Application.Current.SavePropertiesAsync();

            await Task.Delay(250);
            Task.Delay(250).Wait();

            OnAuthenticatedEnergy(null, null);
        }

        /// <summary>
        /// Uses the field, so it needs the view-model constructor; the view model is left to the
        /// LoggedOut handler.
        /// </summary>
        async void LoginMofu(object sender, EventArgs args)
        {
            if (await mofuAuthService.IsAuthenticatedAsync())
            {
                await mofuAuthService.LogoutAsync();

                var page = new WebContainerPage();
                WebContainerPage.SetLogoutMofu();

                page.ForceReload();
            }
        }
    }
}
