// Starts what every test uses, once, before the first test: the server stand-ins (stubs/Backend) on a free
// port of 127.0.0.1 with SYRILIO_SERVER pointing at them (set before anything reads Constants), the device
// stand-in with its data folder in a new temp folder (HOME), Xamarin.Forms (Forms.Init with a stand-in
// activity) and an Application, so DependencyService, Application.Current.Properties and the servers work.
// The tests run one at a time (they share the device).
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyriLio.Tests
{
    public static class DeviceFixture
    {
        /// <summary>The servers' address, as SYRILIO_SERVER has it.</summary>
        public static string Server { get; private set; }

        /// <summary>The servers' data; tests may change it (e.g. a last-update date).</summary>
        public static Backend.BackendData Data { get; private set; }

        [ModuleInitializer]
        internal static void Start()
        {
            var servers = Backend.BackendServer.Start("http://127.0.0.1:0");
            Server = servers.Urls.First();
            Data = (Backend.BackendData)servers.Services.GetService(typeof(Backend.BackendData));
            Environment.SetEnvironmentVariable("SYRILIO_SERVER", Server);
            StandIn.Device.Init(Directory.CreateTempSubdirectory("syrilio-tests-").FullName);
            Forms.Init(new FormsAppCompatActivity(), null);
            new Application();
        }
    }
}
