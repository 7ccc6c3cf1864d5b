// Stand-in for Xamarin.Android.Support.Compat / Core.Utils (V4): permission checks against the device's
// grants; button tints (not drawn).
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Widget;
using StandIn;

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return Device.CheckPermission(permission);
        }
    }
}

namespace Android.Support.V4.Widget
{
    public static class CompoundButtonCompat
    {
        public static void SetButtonTintList(CompoundButton button, ColorStateList tint)
        {
        }
    }
}

namespace Android.Support.V4.App
{
    // OnTheRoadFragment imports the namespace; Fragment and the rest are Android.App's.
    internal static class NamespaceMarker
    {
    }
}
