/*
 * Supplies the charging-station map category: its titles, its analytics screen name and its
 * markers, with no extra filter fragment. GetMapMarkers loads charge points from the maps service
 * and converts each one to a cluster item. Any exception becomes null, which RefreshUI treats as a
 * failed load and shows an alert for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps.Model;
using SyriLio.Resources;
using SyriLio.Services.MapsService;
using Xamarin.Forms;
using SyriLio.Services;
using System.Threading.Tasks;

namespace SyriLio.Droid
{
    public class EnergyMapAdapter : BaseMapAdapter
    {
        public override string Title
        {
            get { return OnTheRoadResources.SubHeaderElectricStations; }
        }

        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {      
                var service = DependencyService.Get<IMapsService>();

                // The box argument is not used, so every call loads the full charge-point list
                // whatever the visible area.
                return (await service.GetChargePointsAsync()).Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                // catch all exceptions
                return null;
            }
        }

        public override string SearchTitle
        {
            get { return OnTheRoadResources.SearchElectricStations; }
        }

        public override ExtraSearchFragment ExtraSearchFragment
        {
            get { return null; }
        }

        public override ScreenName ScreenName
        {
            get { return ScreenName.MapStrom; }
        }
    }
}
