/*
 * Wraps a geo point view model with its map position so the clustering library can place it. Title
 * comes from the model's Name, and Snippet is always null.
 */
using System;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android.Clustering;
using SyriLio.Services.MapsService.Model;
using Object = Java.Lang.Object;

namespace SyriLio.Droid
{
	public class MapClusterItem : Object, IClusterItem
	{
		public GeoPointViewModel Model { get; protected set; }
	
		public MapClusterItem(LatLng position, GeoPointViewModel model)
		{
			this.Position = position;
			this.Model = model;
		}

		public LatLng Position { get; }
		public string Snippet => null;
		public string Title => Model.Name;
	}
}
