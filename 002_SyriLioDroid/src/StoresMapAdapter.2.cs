using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using SyriLio.Resources;
using SyriLio.Services;
using SyriLio.Services.MapsService;
using Xamarin.Forms;

namespace SyriLio.Droid
{
	public class StoresMapAdapter : BaseMapAdapter
	{
		public bool ServicePoints { get; set; } = true;
		public bool Partner { get; set; } = true;
		public bool HeatPlus { get; set; } = true;

		public override string Title => OnTheRoadResources.SubHeaderSELLALIXLocal;

		public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
		{
			try
			{
				var mapsService = DependencyService.Get<IMapsService>();
				var markersList = await mapsService.GetStoresAsync(ServicePoints, Partner, HeatPlus);
				return markersList.Select(GetClusterItem).ToList();
			}
			catch (Exception)
			{
				return null;
			}
		}

		public override string SearchTitle => OnTheRoadResources.SearchSELLALIXLocal;
		public override ExtraSearchFragment ExtraSearchFragment => new StoreExtraSearchFragment(this);
		public override ScreenName ScreenName => ScreenName.OnTheRoadLocal;

		public void SetFilter(bool servicePoints, bool partner, bool heatPlus)
		{
			ServicePoints = servicePoints;
			Partner = partner;
			HeatPlus = heatPlus;
		}
	}
}
