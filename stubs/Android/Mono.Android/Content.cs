// Stand-in for Mono.Android's Android.Content (Context, Intent), .Content.PM, .Content.Res, Android.Net.Uri,
// Android.OS (Bundle, Build) and the framework constants Android.Resource and Android.Manifest.
// Intents run on the device stand-in (StandIn.Device): an activity's intent starts it, another app's
// intent is resolved against the device's installed packages and recorded; PackageManager gives an installed
// app's launch intent.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using StandIn;

namespace Android.Content
{
    /// <summary>
    /// Context sends resources, the theme and the package manager to shared single instances, and
    /// StartActivity hands the intent to the device with no result callback.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public Resources.Theme Theme => Resources.AppTheme;

        public PackageManager PackageManager => PackageManager.Instance;

        public Resources Resources => Resources.Instance;

        /// <summary>Themes are not applied on the stand-in.</summary>
        public void SetTheme(int resid)
        {
        }

        public void StartActivity(Intent intent)
        {
            Device.StartActivity(intent, null);
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        ClearTask = 0x8000,
        NewTask = 0x10000000
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";

        internal readonly string Action;
        internal Android.Net.Uri Data;
        internal string MimeType;
        internal readonly Type Component;
        internal string Package;
        internal ActivityFlags Flags;
        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// The package context is ignored and only the type is kept, while Android builds a
        /// component name from the context's package and the class.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent PutExtra(string name, int value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, double value)
        {
            extras[name] = value;
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            MimeType = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public ComponentName ResolveActivity(PackageManager pm)
        {
            // The package manager argument is ignored and the device resolves the intent, while
            // Android asks the given package manager.
            return Device.Resolve(this);
        }

        public bool HasExtra(string name)
        {
            return extras.ContainsKey(name);
        }

        public int GetIntExtra(string name, int defaultValue)
        {
            return extras.TryGetValue(name, out var v) && v is int i ? i : defaultValue;
        }

        public double GetDoubleExtra(string name, double defaultValue)
        {
            return extras.TryGetValue(name, out var v) && v is double d ? d : defaultValue;
        }

        /// <summary>As the device prints it: action, data and type, package or component, extras.</summary>
        public override string ToString()
        {
            var text = Component != null ? Component.FullName : Action + " " + Data + (MimeType != null ? " (" + MimeType + ")" : "");
            if (Package != null)
            {
                text += " (package " + Package + ")";
            }

            return extras.Count == 0 ? text : text + " {" + string.Join(", ", extras.Select(
                e => e.Key + "=" + Convert.ToString(e.Value, CultureInfo.InvariantCulture))) + "}";
        }
    }

    public sealed class ComponentName : Java.Lang.Object
    {
        private readonly string name;

        internal ComponentName(string name)
        {
            this.name = name;
        }

        public override string ToString() => name;
    }

    public class ActivityNotFoundException : Java.Lang.Exception
    {
        internal ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        private PackageManager()
        {
        }

        /// <summary>The launch intent of an app installed on the device (Device.InstalledPackages); null if it is not.</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            return Device.InstalledPackages.Contains(packageName) ? new Intent("android.intent.action.MAIN").SetPackage(packageName) : null;
        }
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    public enum ScreenOrientation
    {
        SensorLandscape = 6,
        SensorPortrait = 7
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        internal static readonly Theme AppTheme = new Theme();
        private readonly DisplayMetrics metrics = new DisplayMetrics();

        private Resources()
        {
        }

        public DisplayMetrics DisplayMetrics => metrics;

        /// <summary>Reads the colour from the app's Resources/values/*.xml.</summary>
        public Color GetColor(int id)
        {
            return Color.Parse(AppResources.Value("Color", "color", id));
        }

        /// <summary>Reads the bool from the app's Resources/values/*.xml.</summary>
        public bool GetBoolean(int id)
        {
            return bool.Parse(AppResources.Value("Boolean", "bool", id));
        }

        public class Theme : Java.Lang.Object
        {
            internal Theme()
            {
            }

            /// <summary>Themes are not read on the stand-in: no attribute resolves.</summary>
            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                return false;
            }
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        /// <summary>
        /// States and colours are discarded, while Android keeps them and reports a colour for each
        /// state.
        /// </summary>
        public ColorStateList(int[][] states, int[] colors)
        {
        }
    }
}

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        internal string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')).ToLowerInvariant() : null;

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public Bundle(int capacity)
        {
        }

        public int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        }

        public void PutInt(string key, int value)
        {
            values[key] = value;
        }
    }

    public enum BuildVersionCodes
    {
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The stand-in device runs Android 9.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }

        /// <summary>
        /// Model is fixed here, while on Android it reports the device's own model name.
        /// </summary>
        public static string Model => "StandIn";
    }
}

namespace Android
{
    /// <summary>The framework's resource ids (android.R).</summary>
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int StateEnabled = 16842910;
            public const int StateChecked = 16842912;
        }

        public sealed class Animation
        {
            public const int FadeIn = 17432576;
            public const int FadeOut = 17432577;
        }

        public sealed class Layout
        {
            public const int SimpleExpandableListItem2 = 17367047;
        }

        public sealed class Id
        {
            public const int Content = 16908290;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }
    }

    public sealed class Manifest
    {
        public sealed class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }
}
