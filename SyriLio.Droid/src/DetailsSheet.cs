/*
 * Fragment showing details for one or more map points, switching between a single-point view and a
 * multi-point list. Setting Models redraws the sheet through RefreshUI, which uses the views
 * looked up in OnCreateView, so Models can only be set once the view exists. With several models
 * the list uses MultiPoiAdapter, and tapping a row calls back OnPoiSelected, which replaces Models
 * with just that point and so shows its single view. In the single view the navigation icon opens
 * the point in Google Maps.
 */
using System;
using Android.App;
using Android.Views;
using Android.Support.V7.Widget;
using Android.OS;
using Android.Widget;
using SyriLio.Services.MapsService.Model;
using System.Collections.Generic;
using SyriLio.Services;
using Android.Content;
using Android.Graphics.Drawables;
using AView = Android.Views.View;
using SyriLio.Resources;

namespace SyriLio.Droid
{
	public class DetailsSheet : Fragment, IMultiPoiAdapterListener
	{
		private RecyclerView list;
        private AppCompatImageView bottomSheetIcon;
		private StyleTextView bottomSheetHeader;
		private StyleTextView bottomSheetDescription;
		private AppCompatImageView bottomSheetStartNavigatorIcon;

        private List<GeoPointViewModel> models;

		private AView multiHeader;
		private AView singleHeader;
		private StyleTextView resultCount;
		private DetailsSheetAdapter singleAdapter;
		private MultiPoiAdapter multiAdapter;

		/// <summary>
		/// Assigning a list, even the same one, triggers a full redraw; changing the list in place
		/// does not.
		/// </summary>
		public List<GeoPointViewModel> Models
		{
			get { return models; }
			set 
			{ 
                models = value;

				RefreshUI();
			}
		}

		public override AView OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.details_sheet, null, false);

            bottomSheetIcon = view.FindViewById<AppCompatImageView> (Resource.Id.bottomSheetIcon);
            bottomSheetStartNavigatorIcon = view.FindViewById<AppCompatImageView> (Resource.Id.bottomSheetStartNavigatorIcon);
            bottomSheetHeader = view.FindViewById<StyleTextView> (Resource.Id.bottomSheetHeader);
            bottomSheetDescription = view.FindViewById<StyleTextView> (Resource.Id.bottomSheetDescription);
            bottomSheetStartNavigatorIcon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_navi);
            list = view.FindViewById<RecyclerView>(Resource.Id.details_sheet_list);
            list.SetLayoutManager(new LinearLayoutManager(view.Context));
			singleAdapter = new DetailsSheetAdapter ();
			multiAdapter = new MultiPoiAdapter(this);
			multiHeader = view.FindViewById (Resource.Id.bottomSheetMultipleHeader);
			singleHeader = view.FindViewById (Resource.Id.bottomSheetSingleHeader);
			resultCount = view.FindViewById<StyleTextView> (Resource.Id.bottomSheetResultCount);
			bottomSheetStartNavigatorIcon.Click += BottomSheetStartNavigatorIconOnClick;

            return view;
        }

        private void BottomSheetStartNavigatorIconOnClick (object sender, EventArgs eventArgs)
        {
            // Navigation only runs for exactly one point; with several, RefreshUI also hides the
            // icon.
            if (models.Count == 1)
            {
                var model = models[0];
                // ToString follows the current culture, which may use a comma as decimal
                // separator; replacing it gives the dot the geo URI needs, e.g. 52,5 becomes 52.5.
                var latitude = model.Latitude.ToString ().Replace (",", ".");
                var longitude = model.Longitude.ToString ().Replace (",", ".");
                // The q part repeats the coordinates with the point's name in parentheses as the
                // marker label, e.g. geo:52.5,13.4?q=52.5,13.4(Name).
                var uri = Android.Net.Uri.Parse ("geo:" + latitude + "," + longitude + "?q=" + latitude + "," + longitude + "(" + model.Name + ")");
                var intent = new Intent (Intent.ActionView, uri);
                intent.SetPackage ("com.google.android.apps.maps");

                // The intent is bound to the Google Maps package; if nothing can handle it, the
                // tap does nothing and no analytics event is sent.
                if (intent.ResolveActivity (Context.PackageManager) != null)
                {
					var analytics = Xamarin.Forms.DependencyService.Get<IAnalyticsService> ();
					analytics.SendButtonEvent (ButtonName.Navigation, model.ScreenName);
                    StartActivity (intent);
                }
            }
        }

        public void OnPoiSelected(GeoPointViewModel model)
        {
            Models = new List<GeoPointViewModel>() {model};
        }

        protected void RefreshUI()
        {
			// One point shows the single header and the navigation icon; two or more show the
			// multi header, with the icon Invisible so its space stays.
			multiHeader.Visibility = models.Count > 1 ? ViewStates.Visible : ViewStates.Gone;
			singleHeader.Visibility = models.Count > 1 ? ViewStates.Gone: ViewStates.Visible;
			bottomSheetStartNavigatorIcon.Visibility = models.Count > 1 ? ViewStates.Invisible : ViewStates.Visible;
            if (models.Count > 1)
            {
				// Results is a format string that receives the count, e.g. 3 for three points.
				resultCount.Configure (string.Format (OnTheRoadResources.Results, models.Count), SyriLio.Core.Theme.OnTheRoad.ParagraphText);
                multiAdapter.Items = models;
                list.SetAdapter(multiAdapter);
                return;
            }
            // This path reads the first element, so it needs at least one model.
            var first = models[0];

            singleAdapter.Cells = first.DetailCells();
			list.SetAdapter(singleAdapter);

            switch (first.Type)
            {
                case GeoPointType.PARKING_SPACE:
					var parkingSpace = first as ParkingSpace;
					// A parking point that is not a ParkingSpace instance gets the parking lot
					// icon.
					var isGarage = parkingSpace != null ? parkingSpace.ParkingGarage : false;
					bottomSheetIcon.SetImageResource (isGarage ? Resource.Drawable.SELLALIX_GO_MAP_24px_parkinggarage : Resource.Drawable.SELLALIX_GO_MAP_24px_parkinglot);
                    break;
                case GeoPointType.GAS_STATION:
					bottomSheetIcon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_petrolstation);
                    break;
				case GeoPointType.HOTSPOT:
					bottomSheetIcon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_Hotspot);
					break;
                case GeoPointType.CHARGE_POINT:
					bottomSheetIcon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_E_charging);
                    break;
                default:
                    // Other types clear the icon so none from an earlier point remains.
                    bottomSheetIcon.SetImageDrawable(null);
                    break;
            }

			bottomSheetHeader.Configure (first.Name, SyriLio.Core.Theme.OnTheRoad.BottomSheetHeader);
			// Street on one line, zip and city on the next.
			bottomSheetDescription.Configure (first.Street + "\n" +
			                                  first.Zip + " " + first.City,

				SyriLio.Core.Theme.OnTheRoad.BottomSheetAddress);
		 }
    }
}
