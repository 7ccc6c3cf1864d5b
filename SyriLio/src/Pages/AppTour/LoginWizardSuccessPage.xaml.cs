/*
 * Final page of the app tour. GoToApp refreshes the parent tabbed page's current tab, records the
 * tour as completed in Settings, then closes this modal page.
 */
using System;
using Xamarin.Forms;

namespace SyriLio.Pages.AppTour
{
    public partial class LoginWizardSuccessPage : ContentPage
    {
        MainTabbedPage MainTabbedPage;

        public LoginWizardSuccessPage(MainTabbedPage parent)
        {
            InitializeComponent();
            this.MainTabbedPage = parent;
        }

        async void GoToApp(object sender, EventArgs e)
        {
            // Update UI
            MainTabbedPage.ReinitCurrentPage();
            Settings.AppTourCompleted = true;

            // Dismiss modal
            await Navigation.PopModalAsync();
        }
    }
}
