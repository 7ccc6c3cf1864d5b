/*
 * Row holder for the details sheet list that renders one detail cell. Bind compares the cell's
 * CellType with each known kind, casts the cell to the matching class and fills the row's icon,
 * text and button views. It looks these views up by id on every call, so one holder class serves
 * rows inflated from different layouts. The icon argument is used only by branches that show an
 * icon. Phone, app and web rows also attach a click action that opens the dialer, an app or a
 * link.
 */
using System;
using Android.Support.V7.Widget;
using Org.Xmlpull.V1;
using SyriLio.Services.MapsService.Model;
using SyriLio.Theme;
using Android.Views;
using Android.Widget;
using AView = Android.Views.View;
using Android.Net;
using Android.Content;
using Android.Text;
using SyriLio.Resources;
using Xamarin.Forms.Platform.Android;
using Android.Content.Res;
using SyriLio.Core;


namespace SyriLio.Droid
{
	internal class DetailsSheetSection : RecyclerView.ViewHolder
	{
		private ImageView Icon;
		private StyleTextView textview;
		private AView itemView;
		// The click handler of the last Bind, removed before the next Bind adds its own.
		private EventHandler click;
		public DetailsSheetSection (AView itemView) : base (itemView)
		{
			this.itemView = itemView;

		}

		/// <summary>
		/// Each branch finds only the views its kind uses, so the row layout must contain those
		/// ids, e.g. applyButton for a StartAppButton and applyButton2 for a WebButton; the checks
		/// are separate ifs, but at most one matches a given CellType.
		/// </summary>
		public void Bind (IDetailCell icell, int icon)
		{
			//Info Text
			if (icell.CellType == CellTypes.Info) {
				var infotext = (InfoText)icell;

				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);

				Icon.SetImageResource (icon);
				textview.Configure (infotext.Text, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
			//Opening Hours
			if (icell.CellType == CellTypes.OpeningHours) {
				var openingHours = (OpeningHours)icell;
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				Icon.SetImageResource (icon);
				textview.Configure (openingHours.Text, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
				// The second line reads open now only when IsOpenNow is true and is set to an
				// empty string otherwise, so a reused row never keeps the label.
				itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText2).Configure (openingHours.IsOpenNow ? OnTheRoadResources.OpenNow : "", SyriLio.Core.Theme.OnTheRoad.SlimeGreenText);
			}
			// Phone Number
			if (icell.CellType == CellTypes.PhoneNumber) {
				var cell = (PhoneNumber)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				textview.Configure (cell.Number, SyriLio.Core.Theme.OnTheRoad.CrazyLargeText);
				// Link text in the number is drawn grey while the view is enabled.
				textview.SetLinkTextColor (new ColorStateList (
					new [] {
						new [] {
							global::Android.Resource.Attribute.StateEnabled
						}
					},
					new int [] {
							Colors.SellalixGrey.ToAndroid ()
						}
				));


				// Removing the earlier handler first keeps a reused row from dialing or logging
				// twice; the number is captured from this Bind's cell.
				itemView.Click -= click;
				itemView.Click += click = (sender, args) => {
					var analytics = Xamarin.Forms.DependencyService.Get<SyriLio.Services.IAnalyticsService> ();
					analytics.SendButtonEvent (SyriLio.Services.ButtonName.Rufnummer, SyriLio.Services.ScreenName.Details);
					var uri = Android.Net.Uri.Parse ("tel:" + cell.Number);
					// ActionDial opens the dialer with the number filled in rather than placing
					// the call, and a device with no dialer is ignored.
					var intent = new Intent (Intent.ActionDial, uri);
					try {
						itemView.Context.StartActivity (intent);
					} catch (ActivityNotFoundException) {
					}
				};

			}
			//simple	
			if (icell.CellType == CellTypes.SimpleText) {
				var cell = (SimpleText)icell;
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);

				textview.Configure (cell.Text, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}

			//Start App Button
			if (icell.CellType == CellTypes.StartAppButton) {
				var cell = (StartAppButton)icell;
				var button = itemView.FindViewById<StyleButton> (Resource.Id.applyButton);
				button.Configure (cell.Text, SyriLio.Core.Theme.Button.ColoredGolden);
				button.Click -= click;
				// This runs in addition to StyleButton's own tap tracking; the extra analytics
				// event is sent only when the target package equals the mobility app constant.
				button.Click += click = (a, e) => {
					if (cell.GoogleAppIdentifier == Constants.SELLALIX_MOBILITY_APP_PACKAGE) {
						var analytics = Xamarin.Forms.DependencyService.Get<SyriLio.Services.IAnalyticsService> ();
						analytics.SendButtonEvent (SyriLio.Services.ButtonName.AppWeiterleitung, SyriLio.Services.ScreenName.EMobilityApp);
					}
					// IntentUtil gets the package id from the cell and opens either the app or its
					// store page.
					Droid.Util.IntentUtil.StartAppOrOpenPlaystore (itemView.Context, cell.GoogleAppIdentifier);
				};
			}
			//Web Button
			if (icell.CellType == CellTypes.WebButton) {
				var cell = (WebButton)icell;
				var button = itemView.FindViewById<StyleButton> (Resource.Id.applyButton2);
				button.Configure (OnTheRoadResources.WebOpeningAndContactButton, SyriLio.Core.Theme.Button.ColoredMint);
				button.Click -= click;
				button.Click += click = (a, e) => {
					// The link string is parsed as given, and a device with no app to open it is
					// ignored.
					var uri = Android.Net.Uri.Parse (cell.Link);
					var intent = new Intent (Intent.ActionView, uri);
					try {
						itemView.Context.StartActivity (intent);
					} catch (ActivityNotFoundException) {
					}
				};
			}
			//Hotspot url
			if (icell.CellType == CellTypes.HotspotLoginInfoCell) {
				var cell = (HotspotLoginInfo)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);

				// Login info is HTML; Html.FromHtml passes tags it does not know itself to
				// HtmlTagHandler.
				textview.TextFormatted = Html.FromHtml (cell.LoginInfo, null, new HtmlTagHandler ());
				textview.ApplyStyle (SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
			//Parking Available
			if (icell.CellType == CellTypes.ParkingCount) {
				var cell = (ParkingCount)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				textview.Configure (cell.Text, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
			//Height Restriction
			if (icell.CellType == CellTypes.ParkingHeight) {
				var cell = (ParkingHeight)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				textview.Configure (cell.Text, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
			//Park Lit
			if (icell.CellType == CellTypes.ParkingLit) {
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				// ParkingLit carries no text of its own, so the row always shows the fixed lit
				// label.
				textview.Configure (OnTheRoadResources.Lit, SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
			//Parking Price
			if (icell.CellType == CellTypes.ParkingPrices) {
				var cell = (ParkingPrices)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				textview.ApplyStyle (SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
				// Prices are HTML converted without a tag handler, so only tags Html.FromHtml
				// supports itself are rendered.
				textview.TextFormatted = Html.FromHtml (cell.Text);
			}
			//Mobility Info Buy Charging Card
			if (icell.CellType == CellTypes.MobilityInfoCell) {
				var cell = (MobilityInfoCell)icell;
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				textview.ApplyStyle (SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
				textview.TextFormatted = Html.FromHtml (cell.MobilityInfo, null, new HtmlTagHandler ());
			}
			//Live Parking Knowledge
			if (icell.CellType == CellTypes.ParkingLiveAvail) {
				var cell = (ParkingLiveAvail)icell;
				Icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetDetailIcon);
				textview = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText1);
				Icon.SetImageResource (icon);
				// The label is the last updated text, then on a new line the probe time in local
				// time as short time, the clock word and the short date, all in the current
				// culture's format.
				var lastUpdated = OnTheRoadResources.LastUpdated + "\n" + cell.ProbeTime.ToLocalTime ().ToShortTimeString () +
								  " " + OnTheRoadResources.Clock + ", " + cell.ProbeTime.ToLocalTime ().ToShortDateString ();
				textview.Configure (cell.Available + "\n" + lastUpdated,
					SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
				var t2 = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDetailText2);
				// Cleared so a reused row shows nothing on the second line.
				t2.Configure ("", SyriLio.Core.Theme.OnTheRoad.BottomSheetCellText);
			}
		}
	}
}
