/*
 * Fetches map data remotely: hotspots, charge points, stores, resellers and gas stations, plus
 * parking spaces inside a south-west/north-east bounding box. It also supplies last-update dates
 * for gas stations, stores and resellers.
 */
using System.Threading.Tasks;

namespace SyriLio.Services.CDPServices.RestModel
{
    public interface ICDPService
    {
        Task<HotspotResponse> GetHotspotsAsync();
        Task<ChargePointsResponse> GetChargePointsAsync();
        Task<ParkingSpaceResponse> GetParkingSpacesAsync(double swlat, double swlng, double nelat, double nelng);
        Task<StoreResponse> GetResellerAsync();
        Task<LastUpdateResponse> GetLastUpdateDateGasstationsAsync();
        Task<GasstationResponse> GetGasstationsAsync();
        Task<LastUpdateResponse> GetLastUpdateDateStoresAsync();
        Task<StoreResponse> GetStoresAsync();
        Task<LastUpdateResponse> GetLastUpdateDateResellerAsync();
    }

}
