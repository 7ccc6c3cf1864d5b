/*
 * Draws clustered map markers with one pin image per geo point type, and switches a single item's
 * pin between its normal and active image as it is selected. selectedItem is the only state.
 * SelectMarker records the item and repaints its marker, and DeselectMarker repaints it normal and
 * clears it. OnBeforeClusterItemRendered reads the same field, so an item whose marker is created
 * later still gets the active image. Clusters are drawn in one fixed grey.
 */
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.View;
using SyriLio.Core;
using SyriLio.Services.MapsService.Model;
using Xamarin.Forms.Platform.Android;
using Object = Java.Lang.Object;

namespace SyriLio.Droid
{
	public class CustomIconRenderer : DefaultClusterRenderer
	{
		/// <summary>
		/// Holds at most one item. Each method compares against or replaces this single reference.
		/// </summary>
		MapClusterItem selectedItem;

		public CustomIconRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public CustomIconRenderer(Context context, GoogleMap map, ClusterManager clusterManager) : base(context, map, clusterManager)
		{
		}

		public void SelectMarker(MapClusterItem item)
		{
			selectedItem = item;
			var marker = GetMarker(item);
			// When the item has no marker, the null-conditional skips the repaint but the
			// selection is still stored, so the active image is applied once the marker is
			// rendered.
			marker?.SetIcon(GetIcon(selectedItem, true));
		}

		public void DeselectMarker()
		{
			if (selectedItem != null)
			{
				var marker = GetMarker(selectedItem);
				if (marker != null)
				{
					var icon = GetIcon(selectedItem, false);
					if (icon != null)
						marker.SetIcon(icon);
				}
			}
			// Cleared even when no marker was found, so a later render uses the normal image.
			selectedItem = null;
		}

		protected override void OnBeforeClusterItemRendered(Object poi, MarkerOptions options)
		{
			if (poi is MapClusterItem pi)
				options.SetIcon(GetIcon(pi, pi == selectedItem));
		}

		private BitmapDescriptor GetIcon(MapClusterItem item, bool isActive)
		{
			var resId = 0;
			switch (item.Model.Type)
			{
				case GeoPointType.CHARGE_POINT:
					resId = isActive ? Resource.Drawable.pin_ec_active : Resource.Drawable.pin_ec;
					break;
				case GeoPointType.GAS_STATION:
					resId = isActive ? Resource.Drawable.pin_petrol_active : Resource.Drawable.pin_petrol;
					break;
				case GeoPointType.SERVICE_POINT:
					resId = isActive ? Resource.Drawable.pin_sellalix_active : Resource.Drawable.pin_sellalix;
					break;
				case GeoPointType.RESELLER:
					resId = isActive ? Resource.Drawable.pin_bbz_active : Resource.Drawable.pin_bbz;
					break;
				case GeoPointType.RESELLER_WAERME_PLUS:
					resId = isActive ? Resource.Drawable.pin_heatplus_active : Resource.Drawable.pin_heatplus;
					break;
				case GeoPointType.PARKING_SPACE:
					// A PARKING_SPACE model that is not a ParkingSpace leaves resId at 0.
					if (item.Model is ParkingSpace park)
					{
						// Garages and open parking spaces share a type but get different pins.
						if (park.ParkingGarage)
							resId = isActive ? Resource.Drawable.pin_parkgarage_active : Resource.Drawable.pin_parkgarage;
						else
							resId = isActive ? Resource.Drawable.pin_parkspace_active : Resource.Drawable.pin_parkspace;
					}
					break;
				case GeoPointType.HOTSPOT:
					resId = isActive ? Resource.Drawable.pin_hotspot_active : Resource.Drawable.pin_hotspot;
					break;
			}

			// resId stays 0 for types not listed above, and the default map marker is used
			// instead.
			if (resId == 0)
				return BitmapDescriptorFactory.DefaultMarker();

			return BitmapDescriptorFactory.FromResource(resId);
		}

		protected override int GetColor(int clusterSize)
		{
			return Colors.SellalixGrey.ToAndroid();
		}
	}
}
