// Starts what every test uses, once, before the first test: the server stand-ins (stubs/Backend) on a free
// port of 127.0.0.1 with SYRILIO_SERVER pointing at them (set before anything reads Constants), the device
// stand-in with its data folder in a new temp folder (HOME), Xamarin.Forms (Forms.Init with a stand-in
// activity) and an Application, so DependencyService, Application.Current.Properties and the servers work.
// The tests run one at a time (they share the device).
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using SyriLio.Services.AuthService;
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

        /// <summary>The sign-in services of TK, Mofu and E.</summary>
        public static IAuthenticatorService[] Services => new IAuthenticatorService[]
        {
            DependencyService.Get<TKAuthenticatorService>(), DependencyService.Get<MofuAuthenticatorService>(), DependencyService.Get<EAuthenticatorService>()
        };

        /// <summary>The device's screen as text, Device.Describe's lines.</summary>
        public static string Screen => string.Join("\n", StandIn.Device.Describe());

        /// <summary>Starts the app on a device with a new data folder and new properties, no account signed in.</summary>
        public static void StartApp(bool tourCompleted = true, bool tkIsLoggedIn = false)
        {
            StandIn.Device.Init(Directory.CreateTempSubdirectory("syrilio-device-").FullName);
            Task.WaitAll(Services.Select(service => Task.Run(service.LogoutAsync)).ToArray());
            Application.Current.Properties.Clear();
            Settings.AppTourCompleted = tourCompleted;
            Application.Current.Properties["TkIsLoggedIn"] = tkIsLoggedIn;
            Application.Current.SavePropertiesAsync().Wait();
            StandIn.Device.Start(typeof(Droid.MainActivity).Assembly);
        }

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
