/*
 * Shows the app tour page, bound to a fresh AppTourViewModel, and handles its two exits: going to
 * the login wizard or skipping the tour, which closes the modal tour.
 */
using SyriLio.Common;
using SyriLio.Resources;
using Xamarin.Forms;

namespace SyriLio.Pages.AppTour
{
    public partial class AppTourPage
        : ContentPage
    {
        private AppTourViewModel ViewModel;
        /// <summary>
        /// Kept only so it can be handed to the LoginWizardPage this page opens.
        /// </summary>
        private MainTabbedPage MainTabbedPage;

        public AppTourPage(MainTabbedPage parent)
        {
            InitializeComponent();

            this.MainTabbedPage = parent;

            this.ViewModel = new AppTourViewModel();
            this.BindingContext = this.ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async void GoToLogin(object sender, System.EventArgs e)
        {
            // On iOS the wizard is pushed onto this page's stack; elsewhere the modal tour is
            // popped first, then the wizard is shown as a new modal inside its own NavigationPage.
            if(Device.RuntimePlatform == Device.iOS)
            {
                await Navigation.PushAsync(new LoginWizardPage(this.MainTabbedPage));
            }
            else
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();
                await Application.Current.MainPage.Navigation.PushModalAsync(new NavigationPage(new LoginWizardPage(this.MainTabbedPage)));
            }
        }

        private async void Skip(object sender, System.EventArgs e)
        {
            // Set before the modal is popped, so the flag is recorded whatever happens after the
            // tour closes.
            Settings.AppTourCompleted = true;
            await Navigation.PopModalAsync();
        }
    }
}
