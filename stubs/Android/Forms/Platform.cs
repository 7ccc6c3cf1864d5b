// Stand-in for Xamarin.Forms.Platform.Android (for now Forms.Context, set by Forms.Init, and
// ColorExtensions.ToAndroid).
namespace Xamarin.Forms
{
    public static class Forms
    {
        public static global::Android.Content.Context Context { get; internal set; }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color((int)(255 * self.R), (int)(255 * self.G), (int)(255 * self.B), (int)(255 * self.A));
        }
    }
}
