/*
 * Drives the app through a stubbed device: one test opens the portal, taps a PDF link and checks
 * the single sent intent names a PDF and an existing local file. The other test captures console
 * output to check that an analytics button event is printed.
 */
using System;
using System.IO;
using System.Linq;
using SyriLio.Services;
using Xamarin.Forms;
using Xunit;
using Device = StandIn.Device;
using static SyriLio.Tests.DeviceFixture;

namespace SyriLio.Tests
{
    /// <summary>The start and the Android services, through the device as stubs/AndroidHost runs it.</summary>
    public class StartTests
    {
        [Fact]
        public void APdfLinkInThePortalIsSavedAndOpensAViewer()
        {
            StartApp();
            Device.Tap("TK-Online");

            Assert.True(Device.TapLink(WebActionConstants.PDF + DeviceFixture.Server + "/dokumente/rechnung.pdf"));

            // Single() requires exactly one sent intent. Its text is split on spaces, and the
            // second token is read as a file URI.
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
            // The original writer is put back, so only this call's output is captured.
            Console.SetOut(console);

            Assert.Contains("t=event ec=Button ea=Kontakt el=Menu", output.ToString());
        }
    }
}
