/*
 * Button that takes its text color, size, font and, for a ButtonStyle, its background from a theme
 * style. It logs every tap to the analytics service unless TracksTaps is turned off. Each
 * constructor wires the tap handler, so it runs alongside any Click handlers added later.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using SyriLio.Core;
using SyriLio.Services;
using SyriLio.Theme;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Xamarin.Forms.Platform.Android;

namespace SyriLio.Droid
{
	public class StyleButton : Button
	{
		public bool TracksTaps {get;set;}
		public ButtonName ButtonName {get;private set;}
		public ScreenName ScreenName {get;private set;}

		public StyleButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
		{
			SetupAnalytics ();
		}

		public StyleButton(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			SetupAnalytics ();
		}

		public StyleButton(Context context) : base(context)
		{
			SetupAnalytics ();
		}

		void SetupAnalytics()
		{
			TracksTaps = true;
			// The handler reads ButtonName and ScreenName at tap time, so SetAnalyticsValues can
			// be called any time before a tap; until then both hold their enum defaults.
			this.Click += (a, e) => 
			{
				if (!TracksTaps)
				{
					return;
				}
				var analytics = Xamarin.Forms.DependencyService.Get<IAnalyticsService> ();
				analytics.SendButtonEvent(ButtonName, ScreenName);
			};
		}


		public void SetAnalyticsValues(ScreenName screenName, ButtonName name)
		{
			ScreenName = screenName;
			ButtonName = name;
		}

		public void ApplyStyle (Core.Style style)
		{
			this.SetTextColor (style.ForegroundColor.ToAndroid ());
			// Turns off the all-caps transformation that buttons may apply by default, so the text
			// shows as given.
			this.SetAllCaps (false);
			this.SetTextSize (ComplexUnitType.Sp, style.FontSize);
			if (style is ButtonStyle) {
				SetBackground ((ButtonStyle)style);
			}
			FontUtil.SetFont (this, style.Font);
		}

		protected void SetBackground (ButtonStyle style)
		{
			if (style.ShowBorder) {
				var borderShape = new RectShape ();

				var border = new ShapeDrawable (borderShape);
				// The stroke is 4 dp converted to pixels, e.g. 8 px on a screen with density 2.
				border.Paint.StrokeWidth = TypedValue.ApplyDimension (ComplexUnitType.Dip, 4, this.Resources.DisplayMetrics);
				border.Paint.SetStyle (Android.Graphics.Paint.Style.Stroke);
				border.Paint.Color = style.BorderColor.ToAndroid ();
				// The color layer is drawn first and the border rectangle over it.
				var background = new LayerDrawable (new Drawable [] {
					new ColorDrawable (style.BackgroundColor.ToAndroid ()),
					border
				});
				Background = background;
			} else {
				this.SetBackgroundColor (style.BackgroundColor.ToAndroid ());
			}
		}

		public void Configure (string text, Core.Style style)
		{
			this.Text = text;
			this.ApplyStyle (style);
		}
	}
}
