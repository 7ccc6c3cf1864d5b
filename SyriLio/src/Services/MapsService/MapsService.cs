using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyriLio.Services.CDPServices;
using SyriLio.Services.MapsService.Model;
using Xamarin.Forms;

[assembly: Dependency(typeof(SyriLio.Services.MapsService.MapsService))]
namespace SyriLio.Services.MapsService
{
    /// <summary>
    /// The map's locations. Stores, resellers, gas stations, hotspots and charge points come from the CDP
    /// service and are kept in the database; parking spaces come from Parkopedia on every call.
    /// A failed request throws.
    /// </summary>
    public class MapsService : IMapsService
    {
        // The server's last-update date of each list as last fetched, kept in Application.Current.Properties
        // (as ticks, which every Properties store keeps as they are).
        private const string StoresLastUpdateKey = "StoresLastUpdate";
        private const string ResellerLastUpdateKey = "ResellerLastUpdate";
        private const string GasstationsLastUpdateKey = "GasstationsLastUpdate";

        private readonly CDPService cdpService = new CDPService();
        private readonly IGeoPointDao geoPointDao = DependencyService.Get<IGeoPointDao>();

        public async Task<List<Gasstation>> GetGasstationsAsync()
        {
            DateTime lastUpdate = (await cdpService.GetLastUpdateDateGasstationsAsync()).lastUpdate;
            if (!IsNewer(GasstationsLastUpdateKey, lastUpdate))
            {
                return await geoPointDao.GetAllGasstations();
            }
            List<Gasstation> gasstations = (await cdpService.GetGasstationsAsync()).gasstations.Select(Gasstation.FromPlace).ToList();
            await geoPointDao.DeleteAllGasstations();
            await geoPointDao.InsertGasstations(gasstations);
            await KeepLastUpdate(GasstationsLastUpdateKey, lastUpdate);
            return gasstations;
        }

        public async Task<List<ServicePoint>> GetStoresAsync(bool includeServicePoints, bool includeReseller, bool includeWaermePlus)
        {
            // Stores and resellers share the ServicePoint table: a newer date of either list fetches both.
            DateTime storesUpdate = (await cdpService.GetLastUpdateDateStoresAsync()).lastUpdate;
            DateTime resellerUpdate = (await cdpService.GetLastUpdateDateResellerAsync()).lastUpdate;
            List<ServicePoint> servicePoints;
            if (IsNewer(StoresLastUpdateKey, storesUpdate) || IsNewer(ResellerLastUpdateKey, resellerUpdate))
            {
                servicePoints = (await cdpService.GetStoresAsync()).stores.Select(place => ServicePoint.FromPlace(place, GeoPointType.SERVICE_POINT)).ToList();
                servicePoints.AddRange((await cdpService.GetResellerAsync()).stores.Select(place => ServicePoint.FromPlace(place, GeoPointType.RESELLER)));
                await geoPointDao.DeleteAllServicePoints();
                await geoPointDao.InsertServicePoints(servicePoints);
                await KeepLastUpdate(StoresLastUpdateKey, storesUpdate);
                await KeepLastUpdate(ResellerLastUpdateKey, resellerUpdate);
            }
            else
            {
                servicePoints = await geoPointDao.GetAllStores();
            }
            return servicePoints.FindAll(point => (includeServicePoints && point.Type == GeoPointType.SERVICE_POINT)
                || (includeReseller && point.Type == GeoPointType.RESELLER)
                || (includeWaermePlus && point.Type == GeoPointType.RESELLER_WAERME_PLUS));
        }

        public async Task<List<Hotspot>> GetHotspotsAsync()
        {
            // The CDP service has no last-update date for hotspots: they are fetched while the table is empty.
            List<Hotspot> hotspots = await geoPointDao.GetAllHotspots();
            if (hotspots.Count == 0)
            {
                hotspots = (await cdpService.GetHotspotsAsync()).hotspots.Select(Hotspot.FromRestModel).ToList();
                await geoPointDao.InsertHotspots(hotspots);
            }
            return hotspots;
        }

        public async Task<List<ChargePoint>> GetChargePointsAsync()
        {
            // No last-update date for charge points either: they are fetched while the table is empty.
            List<ChargePoint> chargePoints = await geoPointDao.GetAllChargePoints();
            if (chargePoints.Count == 0)
            {
                chargePoints = (await cdpService.GetChargePointsAsync()).chargePoints.Select(ChargePoint.FromRestModel).ToList();
                await geoPointDao.InsertChargePoints(chargePoints);
            }
            return chargePoints;
        }

        public async Task<List<ParkingSpace>> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng, bool includeParkingLots = true, bool includeParkingGarages = true)
        {
            var response = await cdpService.GetParkingSpacesAsync(swlat, swlng, nelat, nelng);
            return response.spaces.Select(ParkingSpace.FromRestModel)
                .Where(space => space.ParkingGarage ? includeParkingGarages : includeParkingLots).ToList();
        }

        public bool CanGetParkingSpaces(double swlat, double swlng, double nelat, double nelng)
        {
            // Largest box diagonal (km) asked of Parkopedia in one request: a town's or city's view
            // (Hagen's is about 24 km corner to corner) loads, a region's or country's does not.
            const double MaxParkingBoxDiagonalKm = 40;
            const double KmPerDegree = 111.2;
            double heightKm = (nelat - swlat) * KmPerDegree;
            double widthKm = (nelng - swlng) * KmPerDegree * Math.Cos((swlat + nelat) / 2 * Math.PI / 180);
            return Math.Sqrt(heightKm * heightKm + widthKm * widthKm) <= MaxParkingBoxDiagonalKm;
        }

        private static bool IsNewer(string key, DateTime lastUpdate)
        {
            return !Application.Current.Properties.TryGetValue(key, out object kept) || lastUpdate.Ticks > Convert.ToInt64(kept);
        }

        private static Task KeepLastUpdate(string key, DateTime lastUpdate)
        {
            Application.Current.Properties[key] = lastUpdate.Ticks;
            return Application.Current.SavePropertiesAsync();
        }
    }
}
