/*
 * Drives the shared Xamarin.Forms screens end to end on the device host from DeviceFixture:
 * StartApp launches the app, Device.Tap and Device.TapLink act on what is shown, and the Screen
 * text dump is matched against expected fragments. State carries across steps:
 * Application.Current.Properties holds the ShouldReload flag set by the login page and read by the
 * portal tabs, Settings records whether the app tour was finished, and DeviceFixture.Services
 * exposes the login services the wizard and login page change. Several tests restart the activity
 * with Device.Start to see what a fresh start shows.
 */
using System.Linq;
using System.Threading.Tasks;
using SyriLio.Common;
using SyriLio.Droid;
using SyriLio.Pages.AppTour;
using Xamarin.Forms;
using Xunit;
using Device = StandIn.Device;
using static SyriLio.Tests.DeviceFixture;

namespace SyriLio.Tests
{
    /// <summary>The shared screens (tabs, app tour, login wizard, links menu, login page, portals, meter reading),
    /// through the device as stubs/AndroidHost runs it.</summary>
    public class ScreensTests
    {
        /// <summary>
        /// Read again on each use so it follows whatever main page the latest StartApp set.
        /// </summary>
        private static MainTabbedPage Tabs => (MainTabbedPage)((NavigationPage)Application.Current.MainPage).RootPage;

        [Fact]
        public void TheMenuIsInitialisedAndOnlyAPortalMarkedForReloadReloads()
        {
            StartApp();
            // The dump marks the selected tab with an asterisk, and while logged out the menu
            // shows the not-logged-in greeting.
            Assert.Contains("Tabs: [*Link] [TK-Online] [Energy-Login]\n(menuUser)\nHallo, Sie sind nicht eingeloggt!\n- (menuContact.png)", Screen);
            Device.Tap("TK-Online");
            // A token request while logged out makes the portal inject an authentication object
            // with isLoggedIn false.
            Device.TapLink(WebActionConstants.GET_OAUTH_TOKEN + "mofu");
            const string injected = "script: syrilio.namespace.authenticationObject({\"isLoggedIn\":false";

            // Switching away and back keeps the portal page as it was, so the injected script is
            // still on screen.
            Device.Tap("Link");
            Device.Tap("TK-Online");
            Assert.Contains(injected, Screen);

            Device.Tap("Link");
            // After opening the login page through the menu's logout entry, the return to the
            // portal reloads it, clearing the script and leaving ShouldReload false.
            Device.Tap("Logout");
            Device.Tap("TK-Online");
            Assert.DoesNotContain(injected, Screen);
            Assert.Equal(false, Application.Current.Properties["ShouldReload"]);
        }

        [Fact]
        public void TheAppTourShowsItsSlidesUntilClosed()
        {
            StartApp(tourCompleted: false);
            // The tour runs as the only modal page; its PageControl reports four slides and starts
            // on the first.
            var control = Application.Current.MainPage.Navigation.ModalStack.Single().Descendants().OfType<PageControl>().Single();
            Assert.Contains("[Überspringen]\n(AppTourETK)\nAlle Logins in einer App", Screen);
            Assert.Equal((4, 0), (control.Pages, control.ActivePage));

            // Three taps on Weiter reach the last slide, index 3, which offers login and app
            // buttons instead.
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Assert.Contains("(AppTourRechnung)\nRechnung\nIhre Rechnungen haben Sie jederzeit in der App dabei.\n[Zum Login]\n[Zur App]", Screen);
            Assert.Equal(3, control.ActivePage);
            // Leaving through Zur App records the tour as done and shows the tabs.
            Device.Tap("Zur App");
            Assert.True(Settings.AppTourCompleted);
            Assert.Contains("Tabs: [*Link]", Screen);

            StartApp(tourCompleted: false);
            // Skipping from the first slide also records completion and closes the modal.
            Device.Tap("Überspringen");
            Assert.True(Settings.AppTourCompleted);
            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
        }

        [Fact]
        public void TheLoginWizardSignsInTheTickedKindsInTurn()
        {
            StartApp(tourCompleted: false);
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Device.Tap("Zum Login");
            // With no box ticked the wizard's Weiter is disabled.
            Assert.Contains("[Weiter] (disabled)", Screen);
            // The first box on screen becomes ticked, and unticking it disables Weiter again.
            Device.Tap("boxOff");
            // The added newline lets the fragment end with a line break even when Weiter is the
            // last line.
            Assert.Contains("[boxOn]\nIch bin Mobilfunk-Kunde\n[boxOff]\nIch bin Fon/DSL-Kunde\n[boxOff]\nIch bin Energie-Kunde\n[Weiter]\n", Screen + "\n");
            Device.Tap("boxOn");
            Assert.Contains("[Weiter] (disabled)", Screen);

            // Two taps tick the mobile and the fixed-line box, then Weiter signs those kinds in
            // one after another.
            Device.Tap("boxOff");
            Device.Tap("boxOff");
            Device.Tap("Weiter");
            Assert.Contains("Sie sind jetzt eingeloggt!", Screen);
            // Task.Run keeps each blocking Result off the calling context; the two ticked kinds
            // are signed in and the third is not.
            Assert.Equal(new[] { true, true, false }, DeviceFixture.Services.Select(service => Task.Run(service.IsAuthenticatedAsync).Result));
            Device.Tap("Zur App");
            // Once signed in, the menu greets with Moin! instead of the logged-out text.
            Assert.Contains("Tabs: [*Link] [TK-Online] [Energy-Login]\n(menuUser)\nMoin!", Screen);

            StartApp(tourCompleted: false);
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Device.Tap("Weiter");
            Device.Tap("Zum Login");
            // Skipping the wizard closes every modal page and also counts the tour as completed.
            Device.Tap("Überspringen");
            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
            Assert.True(Settings.AppTourCompleted);
        }

        [Fact]
        public void TheLinksMenuGreetsAndOpensItsPages()
        {
            StartApp(tkIsLoggedIn: true);
            Assert.Contains("(menuUser)\nMoin!\n- (menuContact.png)", Screen);

            // Each page title drops the leading brand word, and its web view must have finished
            // loading, so no spinner remains.
            foreach (var (title, url) in new[] { ("SELLALIX Kontakt", Constants.CONTACT_URL), ("SELLALIX Angebote", Constants.OFFERS_URL), ("Datenschutz", Constants.PRIVACY_PROTECTION_URL), ("Impressum", Constants.IMPRINT_URL) })
            {
                Device.Tap(title);
                Assert.Contains("Bar: [←]\nWeb: " + title.Replace("SELLALIX ", "") + " (" + url + ")", Screen);
                Assert.DoesNotContain("loader_spinner", Screen);
                Device.Back();
            }

            // Logout opens the login page on the links tab's own navigation stack, sharing the
            // menu's view model with its root page.
            Device.Tap("Logout");
            var links = (NavigationPage)Tabs.CurrentPage;
            Assert.IsType<LoginPage>(links.CurrentPage);
            Assert.Same(links.RootPage.BindingContext, links.CurrentPage.BindingContext);
            Device.Back();

            // This entry leaves the Forms screens for a separate native activity.
            Device.Tap("SELLALIX vor Ort");
            Assert.IsType<OnTheRoadActivity>(Device.CurrentActivity);
        }

        [Fact]
        public void WebViewPageShowsTheSpinnerUntilTheNavigationCompletes()
        {
            StartApp();
            Tabs.CurrentPage.Navigation.PushAsync(new WebViewPage("http://127.0.0.1:1/"));
            Device.RunUntilIdle();

            // When RunUntilIdle returns, the page still shows its spinner under the back bar.
            Assert.EndsWith("Bar: [←]\n((loader_spinner.json))", Screen);
        }

        [Fact]
        public void TheLoginPageLogsAKindOutAndMarksThePortalsForReload()
        {
            StartApp();
            Device.Tap("TK-Online");
            Device.TapLink(WebActionConstants.LOGIN + "mofu");
            Device.Start(typeof(MainActivity).Assembly); // the menu shows a sign-in from the portal from the next start
            Device.Tap("Logout");
            var model = (MenuViewModel)((NavigationPage)Tabs.CurrentPage).CurrentPage.BindingContext;
            // Only the mobile kind is signed in, so only its row offers Logout and only its button
            // is red.
            Assert.Contains("Fon/DSL\n[Nicht angemeldet]\nMobilfunk\n[Logout]\nEnergie\n[Nicht angemeldet]", Screen);
            Assert.Equal(Application.Current.Resources["red"], model.MofuLoginButtonColor);
            Assert.Equal(Application.Current.Resources["gray"], model.TKLoginButtonColor);

            // Logging out the mobile kind greys its button, signs out its service and sets
            // ShouldReload, which the next portal visit clears.
            Device.Tap("Logout");
            Assert.Contains("Mobilfunk\n[Nicht angemeldet]", Screen);
            Assert.Equal(Application.Current.Resources["gray"], model.MofuLoginButtonColor);
            Assert.False(Task.Run(DeviceFixture.Services[1].IsAuthenticatedAsync).Result);
            Assert.Equal(true, Application.Current.Properties["ShouldReload"]);
            Device.Tap("TK-Online");
            Assert.Equal(false, Application.Current.Properties["ShouldReload"]);
        }

        [Fact]
        public void ThePortalsLoadGetTokensAndFollowLinks()
        {
            StartApp();
            Device.Tap("TK-Online");
            Assert.Contains("Web: TK-Online (" + Constants.TK_URL + ")", Screen);
            // The injected object reports isLoggedIn false before the LOGIN link and true after
            // it.
            Device.TapLink(WebActionConstants.GET_OAUTH_TOKEN + "mofu");
            Assert.Contains("script: syrilio.namespace.authenticationObject({\"isLoggedIn\":false", Screen);
            Device.TapLink(WebActionConstants.LOGIN + "mofu");
            Assert.Contains("script: syrilio.namespace.authenticationObject({\"isLoggedIn\":true", Screen);
            foreach (var (type, title) in new[] { (WebContainerPageType.MOFU, "Mobilfunk"), (WebContainerPageType.DASHBOARD, "Kundenportal") })
            {
                // Each portal page pushed directly loads from the test server's address and gets
                // the same logged-in object injected.
                Tabs.CurrentPage.Navigation.PushAsync(new WebContainerPage { Type = type });
                Device.RunUntilIdle();
                Assert.Contains("Web: " + title + " (" + DeviceFixture.Server + "/", Screen);
                Assert.Contains("script: syrilio.namespace.authenticationObject({\"isLoggedIn\":true", Screen);
                Device.Tap("←");
            }

            // The openInWebView query opens the link in an in-app web page with a back bar; a link
            // without it is followed, and Back returns to the portal.
            Device.TapLink(Constants.CONTACT_URL + "?openInWebView=true");
            Assert.Contains("Bar: [←]\nWeb: Kontakt (" + Constants.CONTACT_URL + ")", Screen);
            Device.Back();
            Device.TapLink(Constants.IMPRINT_URL);
            Device.Back();
            Assert.Contains("Web: TK-Online (" + Constants.TK_URL + ")", Screen);

            // An unreachable address shows the error page with a retry button, retrying fails
            // again, and no spinner is left.
            Device.TapLink("http://127.0.0.1:1/");
            Device.Tap("Erneut laden");
            Assert.Contains("Web: Webpage not available (http://127.0.0.1:1/)", Screen);
            Assert.Contains("[Erneut laden]", Screen);
            Assert.DoesNotContain("loader_spinner", Screen);
        }

        [Fact]
        public void TheLoginPageShowsTheEnergyPortalsSignInUntilItsLogout()
        {
            StartApp();
            Device.Tap("Energy-Login");
            // Following the energy portal's login link records the energy sign-in, which the login
            // page shows after a fresh start.
            Device.TapLink(Constants.ENERGY_URL + "/login");
            Device.Tap("Link");
            Device.Start(typeof(MainActivity).Assembly);
            Device.Tap("Logout");
            Assert.Contains("Energie\n[Logout]", Screen);

            // Logging out the energy kind sends its tab to the logout URL, after which the login
            // page shows it as signed out.
            Device.Tap("Logout");
            Device.Tap("Energy-Login");
            Assert.Contains("Web: Abgemeldet (" + Constants.ENERGY_LOGOUT_URL + ")", Screen);
            Device.Tap("Link");
            Assert.Contains("Energie\n[Nicht angemeldet]", Screen);
        }

        [Fact]
        public void AMeterReadingIsEnteredAndHandedToThePortal()
        {
            StartApp();
            Device.Tap("Energy-Login");
            // Three rounds: a numeric reading sent, a non-numeric one sent and an empty one
            // closed; each link opens a fresh dialog with an empty field.
            foreach (var (reading, button) in new[] { ("1234", "Senden"), ("abc", "Senden"), ("", "Schließen") })
            {
                Device.TapLink(WebActionConstants.GET_METER_DATA + "gas/4711");
                Assert.Contains("Zählerstand: []\n[Senden]\n[Schließen]", Screen);
                Device.Type(reading);
                Device.Tap(button);
                Assert.Contains("Web: Energie-Login", Screen);
            }

            // Exactly one getMeterData call reaches the page, so only the numeric reading is
            // passed on, as a decimal with the meter ID from the link.
            Assert.Single(Device.Describe(), line => line.Contains("script: syrilio.namespace.getMeterData({\"MeterData\":{\"meterReading\":1234.0,\"id\":\"4711\",\""));
        }
    }
}
