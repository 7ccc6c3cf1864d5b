/*
 * Supplies parking markers for the visible map area, filtered by a garage flag and a lot flag that
 * both start true. GetMapMarkers sends the box corners and both flags to the maps service and
 * converts each result to a cluster item. The filter fragment it hands out edits those flags
 * through SetFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using SyriLio.Resources;
using SyriLio.Services.MapsService;
using Xamarin.Forms;
using SyriLio.Services;

namespace SyriLio.Droid
{
    public class ParkingMapAdapter : BaseMapAdapter
    {
        public bool ParkingGarage { get; set; } = true;

        public bool ParkingLot { get; set; } = true;

        public override string Title
        {
            get { return OnTheRoadResources.SubHeaderParkingSpaces; }
        }

        /// <summary>
        /// The only adapter in this set that uses the box. Any exception becomes null, which
        /// RefreshUI shows as a load failure.
        /// </summary>
        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {
                var service = DependencyService.Get<IMapsService>();
                // In this call the lot flag comes before the garage flag, the reverse of
                // SetFilter's order.
                return (await service.GetParkingSpacesAsync(
                        box.Southwest.Latitude,
                        box.Southwest.Longitude,
                        box.Northeast.Latitude,
                        box.Northeast.Longitude,
                        this.ParkingLot,
                        this.ParkingGarage)).Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                // catch all exceptions
                return null;
            }
        }

        public override string SearchTitle
        {
            get { return OnTheRoadResources.SearchParkingSpaces; }
        }

        public override ExtraSearchFragment ExtraSearchFragment
        {
            get
            {
                // Each read creates a new fragment bound to this adapter, so every instance edits
                // the same pair of flags.
                return new ParkingExtraSearchFragment(this);
            }
        }

        public void SetFilter(bool parkingGarage, bool parkingLot)
        {
            this.ParkingGarage = parkingGarage;
            this.ParkingLot = parkingLot;
        }

        public override ScreenName ScreenName
        {
            get { return ScreenName.MapParkplaetze; }
        }
    }
}
