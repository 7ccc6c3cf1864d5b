/*
 * A text view that takes its look from a shared Style. ApplyStyle sets the colour, the size in
 * scaled pixels so that it follows the user's font-size setting, and, through FontUtil, the font
 * when one is named. Configure sets the text, then applies the style.
 */
namespace SyriLio.Droid
{
	using Android.Content;
	using Android.Support.V7.Widget;
	using Android.Util;
	using SyriLio.Core;
	using Xamarin.Forms.Platform.Android;

	public class StyleTextView : AppCompatTextView, IStylable
	{
        public StyleTextView(Context context) : base(context)
        {
        }

        public StyleTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public StyleTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public void ApplyStyle (Style style)
		{
			this.SetTextColor (style.ForegroundColor.ToAndroid ());
			this.SetTextSize (ComplexUnitType.Sp, style.FontSize);
			FontUtil.SetFont (this, style.Font);
		}

		public void Configure (string text, Style style)
		{
			this.Text = text;
			this.ApplyStyle (style);
		}
	}
}
