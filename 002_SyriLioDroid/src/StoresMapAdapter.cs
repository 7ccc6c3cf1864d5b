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
        public bool ServicePoints { get; set; } = true;

        public bool Partner { get; set; } = true;

        public bool HeatPlus { get; set; } = false;

        public override string Title
        {
            get { return OnTheRoadResources.StoresTitle; }
        }

        public override async Task<List<MapClusterItem>> GetMapMarkers(LatLngBounds box)
        {
            var stores = new List<GeoPointViewModel>();
            try
            {
                var service = DependencyService.Get<IMapsService>();
                
                if (this.ServicePoints)
                {
                    stores.AddRange(await service.GetSELLALIXServicePointsAsync(
                        box.Southwest.Latitude,
                        box.Southwest.Longitude,
                        box.Northeast.Latitude,
                        box.Northeast.Longitude));
                }

                if (this.Partner)
                {
                    stores.AddRange(await service.GetPartnersAsync(
                        box.Southwest.Latitude,
                        box.Southwest.Longitude,
                        box.Northeast.Latitude,
                        box.Northeast.Longitude));
                }

                if (this.HeatPlus)
                {
                    stores.AddRange(await service.GetHeatPlusPartnersAsync(
                        box.Southwest.Latitude,
                        box.Southwest.Longitude,
                        box.Northeast.Latitude,
                        box.Northeast.Longitude));
                }

                return stores.Select(GetClusterItem).ToList();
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
                var frag = new StoreExtraSearchFragment(this);
                return frag;

            }
        }

        public override ScreenName ScreenName
        {
            get { return ScreenName.OnTheRoadShop; }
        }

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
