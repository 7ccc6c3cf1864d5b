/*
 * Supplies the hotspot map category: its titles, its analytics screen name and its markers, with
 * no extra filter fragment. GetMapMarkers loads hotspots from the maps service and converts each
 * one to a cluster item. Any exception becomes null, which RefreshUI treats as a failed load and
 * shows an alert for.
 */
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
    public class HotspotMapAdapter : BaseMapAdapter
    {
        public override string Title
        {
            get { return OnTheRoadResources.SubHeaderHotspot; }
        }

        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {
                var service = DependencyService.Get<IMapsService>();                

                // The box argument is not used, so every call loads the full hotspot list whatever
                // the visible area.
                return (await service.GetHotspotsAsync()).Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                // catch all exceptions
                return null;
            }
        }

        public override string SearchTitle
        {
            get { return OnTheRoadResources.SearchHotspot; }
        }

        public override ExtraSearchFragment ExtraSearchFragment
        {
            get { return null; }
        }

        public override ScreenName ScreenName
        {
            get { return ScreenName.MapHotspot; }
        }
    }
}
