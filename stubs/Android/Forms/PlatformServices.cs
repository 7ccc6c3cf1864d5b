// Stand-in for Xamarin.Forms.Platform.Android's platform services, which Forms.Init installs: the
// IPlatformServices of Device (main thread and timers of the device stand-in, the app's assemblies, isolated
// storage in the app's data folder), Device.Info, the system resources and the Application.Properties store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly double[] NamedSizes = { 14, 10, 14, 18, 22, 16, 96, 24, 16, 12 };

        public bool IsInvokeRequired => !StandIn.Device.IsMainThread;

        /// <summary>
        /// Always Light here, while Xamarin.Forms on Android derives the theme from the device's
        /// night-mode setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => StandIn.Device.Post(action);

        public void StartTimer(TimeSpan interval, Func<bool> callback) => StandIn.Device.StartTimer(interval, callback);

        /// <summary>The device has animations switched off: they jump to their end.</summary>
        public Ticker CreateTicker() => new NoAnimationTicker();

        /// <summary>The app's package: the assemblies loaded from the app's folder and those they reference there.</summary>
        public Assembly[] GetAssemblies()
        {
            var found = new List<Assembly>();
            // Xamarin.Forms on Android returns every assembly already loaded in the current
            // AppDomain and loads no referenced ones.
            var next = new Queue<Assembly>(AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic && InAppFolder(a.GetName())));
            while (next.Count > 0)
            {
                var assembly = next.Dequeue();
                if (!found.Contains(assembly))
                {
                    found.Add(assembly);
                    assembly.GetReferencedAssemblies().Where(InAppFolder).ToList().ForEach(name => next.Enqueue(Assembly.Load(name)));
                }
            }

            return found.ToArray();
        }

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => NamedSizes[(int)size];

        /// <summary>
        /// Every name gives Color.Default here, while Xamarin.Forms on Android looks up the named
        /// Android system colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await new HttpClient().GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStorage();

        /// <summary>A link opened by the app goes to the browser (an intent for another app).</summary>
        public void OpenUriAction(Uri uri)
        {
            Forms.Context.StartActivity(new global::Android.Content.Intent(global::Android.Content.Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
        }

        public void QuitApplication()
        {
            StandIn.Device.CurrentActivity?.Finish();
        }

        /// <summary>Nothing is drawn: native views measure nothing.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);

        private static bool InAppFolder(AssemblyName name) => File.Exists(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"));

        internal static string DataFolder => Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create);
    }

    internal sealed class NoAnimationTicker : Ticker
    {
        public override bool SystemEnabled => false;

        protected override void EnableTimer()
        {
        }

        protected override void DisableTimer()
        {
        }
    }

    /// <summary>The app's isolated storage: the app's data folder.</summary>
    internal sealed class IsolatedStorage : IIsolatedStorageFile
    {
        private static string Full(string path) => Path.Combine(AndroidPlatformServices.DataFolder, path);

        public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>A phone of 360 x 640 dp at 3 pixels a dp.</summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// These sizes are fixed here, while Xamarin.Forms on Android reads them from the device's
        /// display metrics and updates them when the orientation changes.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    /// <summary>The system styles of Device.Styles under their keys.</summary>
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                { Device.Styles.TitleStyleKey, Device.Styles.TitleStyle },
                { Device.Styles.SubtitleStyleKey, Device.Styles.SubtitleStyle },
                { Device.Styles.BodyStyleKey, Device.Styles.BodyStyle },
                { Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemTextStyle },
                { Device.Styles.ListItemDetailTextStyleKey, Device.Styles.ListItemDetailTextStyle },
                { Device.Styles.CaptionStyleKey, Device.Styles.CaptionStyle },
            };
        }
    }

    /// <summary>Keeps Application.Properties in PropertyStore.forms in the app's data folder.</summary>
    internal sealed class Deserializer : IDeserializer
    {
        private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        private static string File => Path.Combine(AndroidPlatformServices.DataFolder, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            if (!System.IO.File.Exists(File))
            {
                return Task.FromResult<IDictionary<string, object>>(null);
            }

            using (var stream = System.IO.File.OpenRead(File))
            {
                return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            using (var stream = System.IO.File.Create(File))
            {
                Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            }

            return Task.CompletedTask;
        }
    }
}
