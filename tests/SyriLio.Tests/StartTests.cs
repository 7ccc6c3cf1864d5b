using System;
using System.IO;
using System.Linq;
using SyriLio.Droid;
using SyriLio.Pages;
using SyriLio.Services;
using Xamarin.Forms;
using Xunit;
using Device = StandIn.Device;

namespace SyriLio.Tests
{
    /// <summary>The start and the Android services, through the device as stubs/AndroidHost runs it.</summary>
    public class StartTests
    {
        /// <summary>Starts the app on a device with a new data folder, its app tour done.</summary>
        private static void StartApp()
        {
            Device.Init(Directory.CreateTempSubdirectory("syrilio-device-").FullName);
            Settings.AppTourCompleted = true;
            Application.Current.SavePropertiesAsync().Wait();
            Device.Start(typeof(MainActivity).Assembly);
        }

        [Fact]
        public void TheAppStartsToItsTabs()
        {
            StartApp();

            Assert.IsType<MainActivity>(Device.CurrentActivity);
            Assert.Contains("Tabs: [*Link] [TK-Online] [Energy-Login]", Device.Describe());
        }

        [Fact]
        public void APdfLinkInThePortalIsSavedAndOpensAViewer()
        {
            StartApp();
            Device.Tap("TK-Online");

            Assert.True(Device.TapLink(WebActionConstants.PDF + DeviceFixture.Server + "/dokumente/rechnung.pdf"));

            var intent = Device.SentIntents.Single().ToString();
            Assert.Contains("application/pdf", intent);
            Assert.True(File.Exists(new Uri(intent.Split(' ')[1]).LocalPath));
        }

        [Fact]
        public void APortalLoadErrorShowsTheErrorView()
        {
            StartApp();
            Device.Tap("TK-Online");

            Device.TapLink("http://127.0.0.1:1/");

            Assert.Contains("[Erneut laden]", Device.Describe());
        }

        [Fact]
        public void ASignInStartedFromThePortalCompletesAndHandsItTheToken()
        {
            StartApp();
            Device.Tap("TK-Online");

            Device.TapLink(WebActionConstants.LOGIN + "tk");

            Assert.Contains(Device.Describe(), line => line.Contains("script: syrilio.namespace.authenticationObject({\"isLoggedIn\":true"));
        }

        [Fact]
        public void ShowMapsOpensTheMap()
        {
            StartApp();

            DependencyService.Get<IMobileService>().ShowMaps();
            Device.RunUntilIdle();

            Assert.IsType<OnTheRoadActivity>(Device.CurrentActivity);
        }

        [Fact]
        public void AMeterReadingGoesBackToThePortal()
        {
            StartApp();
            Device.Tap("Energy-Login");
            Device.TapLink(WebActionConstants.GET_METER_DATA + "gas/4711");
            var page = (EnergyCounterPage)Application.Current.MainPage.Navigation.ModalStack.Single();
            var reading = new OnReceivedReadingResultArgs("1234", MeterDataType.gas, "4711");
            OnReceivedReadingResultArgs received = null;
            MessagingCenter.Subscribe<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult", (sender, args) => received = args);

            page.OnReceivedReadingResult(reading);
            Device.RunUntilIdle();
            MessagingCenter.Unsubscribe<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult");

            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
            Assert.Same(reading, received);
        }

        [Fact]
        public void AnalyticsEventsArePrinted()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            DependencyService.Get<IAnalyticsService>().SendButtonEvent("Kontakt", "Menu");
            Console.SetOut(console);

            Assert.Contains("t=event ec=Button ea=Kontakt el=Menu", output.ToString());
        }
    }
}
