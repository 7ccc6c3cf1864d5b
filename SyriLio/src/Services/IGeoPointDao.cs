/*
 * Stores map points asynchronously. For each of four categories (stores as service points, gas
 * stations, hotspots and charge points) it offers get-all, delete-all and insert-list. A category
 * can be replaced by deleting all of it and then inserting a new list.
 */
using SyriLio.Services.MapsService.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SyriLio.Services
{
    public interface IGeoPointDao
    {
        Task<List<ServicePoint>> GetAllStores();
        Task<List<Gasstation>> GetAllGasstations();
        Task<List<Hotspot>> GetAllHotspots();
        Task<List<ChargePoint>> GetAllChargePoints();
        Task DeleteAllServicePoints();
        Task DeleteAllChargePoints();
        Task DeleteAllGasstations();
        Task DeleteAllHotspots();
        Task InsertServicePoints(List<ServicePoint> servicePoints);
        Task InsertGasstations(List<Gasstation> stations);
        Task InsertHotspots(List<Hotspot> hotspots);
        Task InsertChargePoints(List<ChargePoint> chargePoints);
    }
}
