/*
 * Row holder for one point in the multi-point list. It applies the text styles once when created,
 * Bind then fills the icon, name and address, and a tap hands the last bound point to the
 * listener.
 */
using System;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using SyriLio.Services.MapsService.Model;


namespace SyriLio.Droid
{
	public class PoiHolder : RecyclerView.ViewHolder
	{
		private IMultiPoiAdapterListener clickListener;

		private ImageView icon;
		private StyleTextView header;
		private StyleTextView description;

		private GeoPointViewModel model;

		public PoiHolder (View itemView, IMultiPoiAdapterListener clickListener) : base (itemView)
		{
			this.clickListener = clickListener;
			icon = itemView.FindViewById<ImageView> (Resource.Id.bottomSheetIcon);
			header = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetHeader);
			header.ApplyStyle (SyriLio.Core.Theme.OnTheRoad.BottomSheetHeader);

			description = itemView.FindViewById<StyleTextView> (Resource.Id.bottomSheetDescription);
			description.ApplyStyle (SyriLio.Core.Theme.OnTheRoad.BottomSheetAddress);

			itemView.Click += ItemViewOnClick;
		}

		public void Bind (GeoPointViewModel model)
		{
			this.model = model;

			// Only these four types set an icon; any other type leaves the image the holder showed
			// before.
			switch (model.Type) {
			case GeoPointType.GAS_STATION:
				icon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_petrolstation);
				break;
			case GeoPointType.CHARGE_POINT:
				icon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_E_charging);
				break;
			case GeoPointType.PARKING_SPACE:
				var parkingSpace = model as ParkingSpace;
				// The garage icon is used only for a ParkingSpace with ParkingGarage set; other
				// parking points get the lot icon.
				icon.SetImageResource (parkingSpace != null && parkingSpace.ParkingGarage ? Resource.Drawable.SELLALIX_GO_MAP_24px_parkinggarage : Resource.Drawable.SELLALIX_GO_MAP_24px_parkinglot);
				break;
			case GeoPointType.HOTSPOT:
				icon.SetImageResource (Resource.Drawable.SELLALIX_GO_MAP_24px_Hotspot);
				break;
			}

			header.Text = model.Name;
			// Street on one line, zip and city on the next.
			description.Text = model.Street + "\n" +
				model.Zip + " " + model.City;
		}

		private void ItemViewOnClick (object sender, EventArgs eventArgs)
		{
			// With no listener, a tap does nothing.
			clickListener?.OnPoiSelected (model);
		}

	}
}
