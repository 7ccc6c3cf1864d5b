using System;
using System.IO;
using System.Linq;
using SyriLio.Droid;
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
