/*
 * Builds a page with three tabs, each a NavigationPage around either the links menu or a web
 * container, and drives their set-up and refreshes. On the first appearance it runs the set-up of
 * the selected tab and then pushes the modal app tour while the setting says the tour is not
 * completed. Switching tabs refreshes the newly shown page when it implements IRefreshable and the
 * application-wide "ShouldReload" property holds true. SetForceReload writes that property, and
 * ReinitCurrentPage can be called again from outside to repeat a tab's set-up.
 */
using Xamarin;
using Xamarin.Forms;

namespace SyriLio
{
    public class MainTabbedPage : TabbedPage
    {
        /// <summary>
        /// OnAppearing runs again whenever the page reappears, for example after the modal tour is
        /// closed, so this flag keeps the set-up and the tour to the first appearance of each
        /// instance.
        /// </summary>
        private bool shown;

        /// <summary>
        /// On the first show the links menu is initialised and, until it is completed, the app tour shown.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (!shown)
            {
                // Set before the await, so an appearance that happens while or after the tour is
                // shown does not push the tour a second time.
                shown = true;
                // ReinitCurrentPage is async void and is not awaited, so the tour can be pushed
                // while the menu is still initialising.
                ReinitCurrentPage();
                if (!Settings.AppTourCompleted)
                {
                    await Navigation.PushModalAsync(new Pages.AppTour.AppTourPage(this));
                }
            }
        }

        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            // The flag is not reset here, so the refresh repeats on every tab switch until
            // SetForceReload(false) is called.
            ReloadPageIfMarked();

        }


        private void ReloadPageIfMarked()
        {
            // The tabs are NavigationPage wrappers, so the check looks at the page they show.
            if ((CurrentPage as NavigationPage)?.CurrentPage is IRefreshable refreshable && ((bool)Application.Current.Properties["ShouldReload"]) == true)
            {
                refreshable.Refresh();
            }
        }

        /// <summary>
        /// Marks the web tabs for a reload when they are shown next.
        /// </summary>
        public void SetForceReload(bool shouldReload)
        {
            Application.Current.Properties["ShouldReload"] = shouldReload;
        }

        /// <summary>
        /// Runs the set-up of the shown tab again: the links menu is initialised, a web tab reloaded.
        /// </summary>
        public async void ReinitCurrentPage()
        {
            // Null when the tab is not a NavigationPage, in which case neither branch below runs.
            Page page = (CurrentPage as NavigationPage)?.CurrentPage;
            if (page is MenuPage menuPage)
            {
                await menuPage.Init(this);
            }
            else if (page is WebContainerPage webContainerPage)
            {
                webContainerPage.Reload();
            }
        }

        /// <summary>
        /// The first child added becomes the initial CurrentPage, so the links menu is the tab set
        /// up on the first appearance.
        /// </summary>
        public MainTabbedPage()
        {
            NavigationPage navLinks = new NavigationPage(new MenuPage());
            NavigationPage navTk = new NavigationPage(new WebContainerPage { Type = WebContainerPageType.TK });
            NavigationPage navEnergy = new NavigationPage(new WebContainerPage { Type = WebContainerPageType.E });

            this.Children.Add(navLinks);
            this.Children.Add(navTk);
            this.Children.Add(navEnergy);
            


            // Title of the tabbed page itself, separate from the tab titles set below.
            Title = "Kunden-Login";

            #region iOS
            // Both branches give the tabs the same titles and icons; only the iOS branch also sets
            // an icon on the tabbed page.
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
