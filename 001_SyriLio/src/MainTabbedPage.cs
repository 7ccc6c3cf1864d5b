using SyriLio.Resuorces;
using SyriLio.Views;
using SyriLio.Views.Enervie;
using SyriLio.Views.Tk;
using Xamarin;
using Xamarin.Forms;

namespace SyriLio
{
    public class MainTabbedPage : TabbedPage
    {
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            ReloadPageIfMarked();

        }


        private void ReloadPageIfMarked()
        {
            if (CurrentPage is IRefreshable && ((bool)Application.Current.Properties["ShouldReload"]) == true)
            {
                ((IRefreshable)CurrentPage).Refresh();
            }
        }

        public MainTabbedPage()
        {
            NavigationPage navLinks = new NavigationPage(new LinksView());
            NavigationPage navTk = new NavigationPage(new TkPage());
            NavigationPage navEnergy = new NavigationPage(new EnergyTabbedPage());

            this.Children.Add(navLinks);
            this.Children.Add(navTk);
            this.Children.Add(navEnergy);
            


            Title = "Kunden-Login";

            #region iOS
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.Icon = "bg_arrow.png";

                #region link
                navLinks.Title = "Link";
                navLinks.Icon = "link.png";
                #endregion //link

                #region Tk
                navTk.Icon = "tk_key.png";
                navTk.Title = "TK-Online";
                #endregion //Tk

                #region Energy
                navEnergy.Icon = "briefcase.png";
                navEnergy.Title = "Energy-Login";
                #endregion //Energy
            }
            #endregion //iOS

            #region Android
            else
            {
                
                #region link
                navLinks.Title = "Link";
                navLinks.Icon = "link.png";
                #endregion // link

                #region Tk
                navTk.Icon = "tk_key.png";
                navTk.Title = "TK-Online";
                #endregion //Tk

                #region Energy
                navEnergy.Icon = "briefcase.png";
                navEnergy.Title = "Energy-Login";
                #endregion //Energy
            }
            #endregion //Android
        }
    }
}
