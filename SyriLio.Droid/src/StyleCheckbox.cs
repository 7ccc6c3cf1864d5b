/*
 * Checkbox whose box is tinted mint in every state, with ApplyStyle and Configure setting text
 * color, size and font from a theme style.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Util;
using SyriLio.Core;
using Xamarin.Forms.Platform.Android;

namespace SyriLio.Droid
{
	public class StyleCheckbox : AppCompatCheckBox
	{
		public StyleCheckbox (Context context) : base (context)
		{
			Init ();
		}

		public StyleCheckbox (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Init ();
		}

		public StyleCheckbox (Context context, IAttributeSet attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
			Init ();
		}

		protected void Init ()
		{
			// The first matching state set wins, and the empty set matches any state, so unchecked
			// boxes fall back to the second color, which is also mint.
			var states = new [] {
				new [] { Android.Resource.Attribute.StateChecked },
				new int [] { }
			};

			var colors = new int [] {
				Colors.Mint.ToAndroid (),
				Colors.Mint.ToAndroid ()
			};

			CompoundButtonCompat.SetButtonTintList (this, new ColorStateList (states, colors));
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
