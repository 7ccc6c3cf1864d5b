using Android.Content;
using Android.Graphics;

namespace SyriLio.Droid.Util
{
    public static class FontCache
    {
        /// <summary>
        /// The typeface of the font; null (the system font) for a font the app does not ship: it ships none.
        /// </summary>
        public static Typeface GetTypeface(Context context, string font)
        {
            return null;
        }
    }
}
