/*
 * Returns map data lists: gas stations, hotspots, charge points, stores filtered by three
 * inclusion flags, and parking spaces inside a south-west/north-east box, including both lots and
 * garages by default. CanGetParkingSpaces takes the same box and answers whether parking spaces
 * can be fetched for it.
 */
using SyriLio.Services.MapsService.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyriLio.Services.MapsService
{
    public interface IMapsService
    {
        Task<List<Gasstation>> GetGasstationsAsync();
        Task<List<ServicePoint>> GetStoresAsync(bool includeServicePoints, bool includeReseller, bool includeWaermePlus);
        Task<List<Hotspot>> GetHotspotsAsync();
        Task<List<ChargePoint>> GetChargePointsAsync();
        Task<List<ParkingSpace>> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng, bool includeParkingLots = true, bool includeParkingGarages = true);
        bool CanGetParkingSpaces(double swlat, double swlng, double nelat, double nelng);
    }
}
