/*
 * Applies a named font to a TextView through FontCache. A null or empty name, or a null typeface,
 * leaves the view's current font unchanged.
 */
using SyriLio.Core;

namespace SyriLio.Droid
{
	using Android.Text;
	using Android.Widget;
	using SyriLio.Droid.Util;

	public class FontUtil
	{
		public static void SetFont (TextView textView, string font)
		{
			if (TextUtils.IsEmpty (font))
				return;
			var typeface = SyriLio.Droid.Util.FontCache.GetTypeface (textView.Context, font);
			if (typeface != null)
				textView.Typeface = typeface;
		}
	}
}
