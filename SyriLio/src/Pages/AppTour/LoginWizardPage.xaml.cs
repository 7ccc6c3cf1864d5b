/*
 * Runs a login wizard page whose view model raises two events. Success pushes a success page that
 * is handed the parent tabbed page. Skip reinitializes the parent's current page, marks the app
 * tour completed and pops the top modal page. Handlers are attached on appearing and detached on
 * disappearing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio.Pages.AppTour
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginWizardPage : ContentPage
    {
        LoginWizardPageViewModel ViewModel;
        /// <summary>
        /// Parent tabbed page, kept so skip can reinitialize it and success can pass it on.
        /// </summary>
        MainTabbedPage MainTabbedPage;

        public LoginWizardPage(MainTabbedPage parent)
        {
            InitializeComponent();

            MainTabbedPage = parent;

            ViewModel = new LoginWizardPageViewModel(this);
            this.BindingContext = ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Paired with the removals in OnDisappearing, so repeated appearances leave one
            // subscription per event.
            ViewModel.OnSuccess += ViewModel_OnSuccess;
            ViewModel.OnSkip += ViewModel_OnSkip;
        }

        async void ViewModel_OnSkip(object sender, EventArgs e)
        {
            MainTabbedPage.ReinitCurrentPage();
            Settings.AppTourCompleted = true;
            await Navigation.PopModalAsync();
        }

        async void ViewModel_OnSuccess(object sender, EventArgs e)
        {
           await Navigation.PushAsync(new LoginWizardSuccessPage(MainTabbedPage));
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ViewModel.OnSuccess -= ViewModel_OnSuccess;
            ViewModel.OnSkip -= ViewModel_OnSkip;
        }
    }
}
