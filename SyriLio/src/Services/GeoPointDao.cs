/*
 * Reads, clears and bulk-inserts the map's cached location tables through the sqlite-net async
 * connection inherited from AbstractDao. Each method hands back the library's task without
 * awaiting it. MapsService replaces a table by calling a DeleteAll and then the matching Insert,
 * and these run as two separate calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SyriLio.Services.MapsService.Model;
using Xamarin.Forms;

[assembly: Dependency(typeof(SyriLio.Services.GeoPointDao))]
namespace SyriLio.Services
{
    /// <summary>
    /// Keeps the map's locations (stores and resellers as ServicePoint, gas stations, hotspots, charge
    /// points) in the app's database.
    /// </summary>
    public class GeoPointDao : AbstractDao, IGeoPointDao
    {
        public Task<List<ServicePoint>> GetAllStores()
        {
            // Returns the whole ServicePoint table, resellers included; MapsService filters the
            // rows by Type afterwards.
            return databaseConnectionAsync.Table<ServicePoint>().ToListAsync();
        }

        public Task<List<Gasstation>> GetAllGasstations()
        {
            return databaseConnectionAsync.Table<Gasstation>().ToListAsync();
        }

        public Task<List<Hotspot>> GetAllHotspots()
        {
            return databaseConnectionAsync.Table<Hotspot>().ToListAsync();
        }

        public Task<List<ChargePoint>> GetAllChargePoints()
        {
            // An empty result makes MapsService fetch charge points from the server, and the same
            // holds for GetAllHotspots.
            return databaseConnectionAsync.Table<ChargePoint>().ToListAsync();
        }

        public Task DeleteAllServicePoints()
        {
            // Clears stores and resellers together, because both live in the ServicePoint table.
            return databaseConnectionAsync.DeleteAllAsync<ServicePoint>();
        }

        public Task DeleteAllChargePoints()
        {
            return databaseConnectionAsync.DeleteAllAsync<ChargePoint>();
        }

        public Task DeleteAllGasstations()
        {
            return databaseConnectionAsync.DeleteAllAsync<Gasstation>();
        }

        public Task DeleteAllHotspots()
        {
            return databaseConnectionAsync.DeleteAllAsync<Hotspot>();
        }

        public Task InsertServicePoints(List<ServicePoint> servicePoints)
        {
            // sqlite-net's InsertAllAsync runs the whole list in one transaction by default.
            return databaseConnectionAsync.InsertAllAsync(servicePoints);
        }

        public Task InsertGasstations(List<Gasstation> stations)
        {
            return databaseConnectionAsync.InsertAllAsync(stations);
        }

        public Task InsertHotspots(List<Hotspot> hotspots)
        {
            return databaseConnectionAsync.InsertAllAsync(hotspots);
        }

        public Task InsertChargePoints(List<ChargePoint> chargePoints)
        {
            return databaseConnectionAsync.InsertAllAsync(chargePoints);
        }
    }
}
