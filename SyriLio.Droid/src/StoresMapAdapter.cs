/*
 * Supplies the stores map: it asks IMapsService for the stores that match three filter flags and
 * turns each store into a cluster item. Its extra search fragment receives this adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Maps.Model;
using SyriLio.Resources;
using SyriLio.Services;
using SyriLio.Services.MapsService;
using SyriLio.Services.MapsService.Model;
using Xamarin.Forms;

namespace SyriLio.Droid
{
    public class StoresMapAdapter : BaseMapAdapter
    {
        /// <summary>
        /// These flags go to GetStoresAsync in this order. Service points and partners start on,
        /// and heat plus starts off.
        /// </summary>
        public bool ServicePoints { get; set; } = true;

        public bool Partner { get; set; } = true;

        public bool HeatPlus { get; set; } = false;

        public override string Title
        {
            get { return OnTheRoadResources.StoresTitle; }
        }

        /// <summary>
        /// The box is ignored, so the same store list is fetched whatever area is shown. Any
        /// exception yields null rather than a list.
        /// </summary>
        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            try
            {
                var service = DependencyService.Get<IMapsService>();

                return (await service.GetStoresAsync(this.ServicePoints, this.Partner, this.HeatPlus)).Select(GetClusterItem).ToList();
            }
            catch (Exception)
            {
                // catch all exceptions
                return null;
            }
        }

        public override string SearchTitle
        {
            get { return OnTheRoadResources.SearchStores; }
        }

        public override ExtraSearchFragment ExtraSearchFragment
        {
            get
            {
                // Each read creates a new fragment bound to this adapter.
                return new StoreExtraSearchFragment(this);

            }
        }

        public override ScreenName ScreenName
        {
            get { return ScreenName.MapSELLALIXVorOrt; }
        }

        /// <summary>
        /// Sets all three flags together, and they apply from the next GetMapMarkers call.
        /// </summary>
        public void SetFilter(
            bool servicePoints,
            bool partner,
            bool heatPlus)
        {
            this.ServicePoints = servicePoints;
            this.Partner = partner;
            this.HeatPlus = heatPlus;
        }
    }
}
