// Stand-in for the Android device (no library of the app imports this namespace): the main thread (a
// message queue with its SynchronizationContext), the activity stack and its lifecycle, the user's
// permission answers, the position, the installed apps and the intents sent to them. The host program
// (stubs/AndroidHost) and the tests drive it; see Screen.cs for what it shows and the taps it takes.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace StandIn
{
    public static partial class Device
    {
        private static readonly object Gate = new object();
        private static readonly Queue<Action> Queue = new Queue<Action>();
        private static MainThreadContext context = new MainThreadContext();
        private static readonly List<Activity> Stack = new List<Activity>();
        private static readonly HashSet<string> Granted = new HashSet<string>();
        private static readonly HashSet<string> Refused = new HashSet<string>();

        /// <summary>How long the main thread must have had nothing to do for RunUntilIdle to return.</summary>
        public static TimeSpan Quiet { get; set; } = TimeSpan.FromMilliseconds(300);

        /// <summary>How long RunUntilIdle waits at most for async void methods and stand-in work
        /// (filtering, place look-ups) still running.</summary>
        public static TimeSpan MaxBusyWait { get; set; } = TimeSpan.FromSeconds(5);

        /// <summary>Answers a permission request ("android.permission.ACCESS_FINE_LOCATION"): true grants it.
        /// The host asks its user; unset, every request is refused.</summary>
        public static Func<string, bool> AskPermission { get; set; }

        /// <summary>The device's position for Plugin.Geolocator; null: no position can be had.
        /// Init reads it from DEVICE_POSITION ("51.36,7.47").</summary>
        public static (double Latitude, double Longitude)? Position { get; set; }

        /// <summary>The packages of the apps on the device.</summary>
        public static HashSet<string> InstalledPackages { get; } = new HashSet<string>();

        /// <summary>The app that opens an intent without package, by its data's type (MIME type), else its scheme.</summary>
        public static Dictionary<string, string> SchemeApps { get; } = new Dictionary<string, string>();

        /// <summary>The intents sent to other apps, in order.</summary>
        public static List<Intent> SentIntents { get; } = new List<Intent>();

        /// <summary>Raised for each intent sent to another app.</summary>
        public static event Action<Intent> IntentSent;

        public static Activity CurrentActivity => Stack.LastOrDefault();

        internal static string HudText;
        internal static object Focused;
        private static int mainThread;

        /// <summary>Resets the device and makes the calling thread its main thread (the entry points below install
        /// the device's SynchronizationContext while they run); HOME becomes dataDir. The app's
        /// data folder, Environment.SpecialFolder.Personal, is then dataDir/Documents on .NET for Linux (empty
        /// unless it exists, so it is made here).</summary>
        public static void Init(string dataDir)
        {
            Directory.CreateDirectory(Path.Combine(dataDir, "Documents"));
            Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(dataDir));
            lock (Gate)
            {
                Queue.Clear();
            }

            context = new MainThreadContext();
            Stack.Clear();
            Granted.Clear();
            Refused.Clear();
            SentIntents.Clear();
            HudText = null;
            Focused = null;
            InstalledPackages.Clear();
            InstalledPackages.UnionWith(new[] { "com.google.android.apps.maps", "com.android.dialer", "com.android.chrome", "com.android.vending", "com.google.android.apps.pdfviewer" });
            SchemeApps.Clear();
            foreach (var app in new[] { "tel com.android.dialer", "http com.android.chrome", "https com.android.chrome",
                "geo com.google.android.apps.maps", "market com.android.vending", "application/pdf com.google.android.apps.pdfviewer" })
            {
                SchemeApps[app.Split(' ')[0]] = app.Split(' ')[1];
            }

            var position = Environment.GetEnvironmentVariable("DEVICE_POSITION")?.Split(',');
            Position = position?.Length == 2
                ? (double.Parse(position[0], CultureInfo.InvariantCulture), double.Parse(position[1], CultureInfo.InvariantCulture))
                : ((double, double)?)null;
            mainThread = Environment.CurrentManagedThreadId;
        }

        public static bool IsMainThread => Environment.CurrentManagedThreadId == mainThread;

        /// <summary>Queues work for the main thread.</summary>
        public static void Post(Action action)
        {
            lock (Gate)
            {
                Queue.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        public static void PostDelayed(TimeSpan delay, Action action)
        {
            Task.Delay(delay).ContinueWith(_ => Post(action), TaskScheduler.Default);
        }

        /// <summary>Calls callback on the main thread every interval while it returns true (Device.StartTimer).</summary>
        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            PostDelayed(interval, () =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            });
        }

        /// <summary>Runs the main thread's work on the calling thread until nothing was posted for the quiet
        /// period (default Quiet) and no async void method or stand-in work is still running (MaxBusyWait at most).
        /// An exception of the app's code comes out here, as it would end the app on a phone.</summary>
        public static void RunUntilIdle(TimeSpan? quiet = null)
        {
            using var restore = MakeMainThread();
            var clock = Stopwatch.StartNew();
            var last = TimeSpan.Zero;
            while (true)
            {
                Action next;
                lock (Gate)
                {
                    if (Queue.Count == 0)
                    {
                        var idle = clock.Elapsed - last;
                        var busy = context.Operations > 0;
                        if (idle >= (quiet ?? Quiet) && (!busy || idle >= MaxBusyWait))
                        {
                            if (busy)
                            {
                                Console.Error.WriteLine("RunUntilIdle: " + context.Operations + " operation(s) still running after " + MaxBusyWait);
                            }

                            return;
                        }

                        Monitor.Wait(Gate, 20);
                        continue;
                    }

                    next = Queue.Dequeue();
                }

                next();
                last = clock.Elapsed;
            }
        }

        /// <summary>Starts the activity marked [Activity(MainLauncher = true)] in the given assemblies.</summary>
        public static Activity Start(params Assembly[] assemblies)
        {
            var type = assemblies.SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity has [Activity(MainLauncher = true)].");
            return Start(new Intent(null, type));
        }

        /// <summary>Starts the intent's activity as the launcher would and runs until idle.</summary>
        public static Activity Start(Intent intent)
        {
            using var restore = MakeMainThread();
            Launch(intent, null);
            RunUntilIdle();
            return CurrentActivity;
        }

        /// <summary>The back key: the current activity's OnBackPressed.</summary>
        public static void Back()
        {
            using var restore = MakeMainThread();
            CurrentActivity?.OnBackPressed();
            RunUntilIdle();
        }

        internal static void RunInBackground<T>(Func<T> work, Action<T> done)
        {
            var owner = context;
            owner.OperationStarted();
            Task.Run(work).ContinueWith(t => owner.Post(_ =>
            {
                owner.OperationCompleted();
                done(t.GetAwaiter().GetResult());
            }, null), TaskScheduler.Default);
        }

        /// <summary>An activity's intent starts it on the main thread; another app's intent goes to that app.</summary>
        internal static void StartActivity(Intent intent, Action<Result, Intent> resultTarget)
        {
            if (intent.Component != null)
            {
                Post(() => Launch(intent, resultTarget));
                return;
            }

            if (Resolve(intent) == null)
            {
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            }

            SentIntents.Add(intent);
            IntentSent?.Invoke(intent);
        }

        internal static ComponentName Resolve(Intent intent)
        {
            if (intent.Component != null)
            {
                return new ComponentName(intent.Component.FullName);
            }

            var package = intent.Package ?? ((intent.MimeType ?? intent.Data?.Scheme) is string kind && SchemeApps.TryGetValue(kind, out var app) ? app : null);
            return package != null && InstalledPackages.Contains(package) ? new ComponentName(package) : null;
        }

        private static void Launch(Intent intent, Action<Result, Intent> resultTarget)
        {
            if (intent.Flags.HasFlag(ActivityFlags.ClearTask))
            {
                foreach (var old in Stack.AsEnumerable().Reverse().ToList())
                {
                    if (old.State == 3)
                    {
                        old.PerformPause();
                    }

                    if (old.State == 2)
                    {
                        old.PerformStop();
                    }

                    old.PerformDestroy();
                }

                Stack.Clear();
            }

            var previous = CurrentActivity;
            if (previous?.State == 3)
            {
                previous.PerformPause();
            }

            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.ResultTarget = resultTarget;
            Stack.Add(activity);
            activity.PerformCreate();
            if (activity.Finishing)
            {
                return;
            }

            activity.PerformStart();
            activity.PerformResume();
            previous?.PerformStop();
        }

        /// <summary>Takes a finishing activity off the stack; the one below gets its result and resumes.</summary>
        internal static void Remove(Activity activity)
        {
            if (!Stack.Contains(activity))
            {
                return;
            }

            var top = CurrentActivity == activity;
            if (activity.State == 3)
            {
                activity.PerformPause();
            }

            Stack.Remove(activity);
            var next = top ? CurrentActivity : null;
            if (next != null && next.State < 2)
            {
                next.PerformStart();
            }

            activity.ResultTarget?.Invoke(activity.ResultCode, activity.ResultData);
            next?.PerformResume();
            if (activity.State >= 2)
            {
                activity.PerformStop();
            }

            activity.PerformDestroy();
        }

        internal static Permission CheckPermission(string permission)
        {
            return Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        }

        internal static Permission RequestPermission(string permission)
        {
            if (!Granted.Contains(permission) && AskPermission?.Invoke(permission) == true)
            {
                Granted.Add(permission);
            }
            else if (!Granted.Contains(permission))
            {
                Refused.Add(permission);
            }

            return CheckPermission(permission);
        }

        internal static bool ShouldShowRationale(string permission)
        {
            return Refused.Contains(permission) && !Granted.Contains(permission);
        }

        /// <summary>Makes the calling thread the main thread with the device's context; disposing puts back its previous context.</summary>
        private static Restore MakeMainThread()
        {
            var restore = new Restore();
            mainThread = Environment.CurrentManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(context);
            return restore;
        }

        private sealed class Restore : IDisposable
        {
            private readonly SynchronizationContext previous = SynchronizationContext.Current;

            public void Dispose() => SynchronizationContext.SetSynchronizationContext(previous);
        }

        /// <summary>Sends awaits back to the main thread and counts the running async void methods and stand-in work.</summary>
        private sealed class MainThreadContext : SynchronizationContext
        {
            internal int Operations;

            /// <summary>Queues d for the main thread; a post of an older device's context is dropped.</summary>
            public override void Post(SendOrPostCallback d, object state)
            {
                if (this == context)
                {
                    Device.Post(() => d(state));
                }
            }

            public override void OperationStarted() => Interlocked.Increment(ref Operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref Operations);

            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
