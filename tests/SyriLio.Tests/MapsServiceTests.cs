/*
 * Checks the map-data service resolved from the Xamarin.Forms DependencyService against the server
 * JSON held in DeviceFixture.Data. The service's caching is steered from outside: writing a fresh
 * UTC timestamp into a list's entry under lastUpdate makes the next call see a newer date and
 * fetch again, while an unchanged date returns stored rows. All tests share and change that JSON,
 * so the one that removes an entry puts it back in a finally block.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using SyriLio.Services.MapsService;
using SyriLio.Services.MapsService.Model;
using Xamarin.Forms;
using Xunit;

namespace SyriLio.Tests
{
    /// <summary>
    /// Map data through the registered IMapsService, against the CDP and Parkopedia stand-ins.
    /// </summary>
    public class MapsServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test asks the
        /// DependencyService again.
        /// </summary>
        private readonly IMapsService maps = DependencyService.Get<IMapsService>();

        [Fact]
        public async Task StoresAreReadFromTheDatabaseUntilTheServerHasANewerDate()
        {
            // A newer stores date makes this first call fetch from the server instead of returning
            // rows stored by an earlier test.
            MarkChanged("stores");
            var fetched = await maps.GetStoresAsync(true, true, true);
            // No date changed since the previous call, so this call must return the stored rows
            // with the same IDs.
            var kept = await maps.GetStoresAsync(true, true, true);
            // Only the reseller date changes, and the assertions below show that this alone is
            // enough to refetch the whole store list.
            MarkChanged("reseller");
            var refetched = await maps.GetStoresAsync(true, true, true);

            Assert.Contains(fetched, point => point.Name == "SELLALIX Servicepunkt Hagen");
            Assert.DoesNotContain(fetched, point => point.Name == "Telefonladen Menden");
            Assert.Equal(fetched.Select(point => point.ID), kept.Select(point => point.ID));
            Assert.Equal(fetched.Select(point => point.Name), refetched.Select(point => point.Name));
            // Refetched rows get new IDs, all above the earlier ones, which tells a refetch apart
            // from a read of stored rows even though the names match.
            Assert.True(refetched.Min(point => point.ID) > fetched.Max(point => point.ID));
        }

        [Fact]
        public async Task StoresAreFilteredByServicePointResellerAndWaermePlus()
        {
            // The three flags select service points, resellers and heating-plus resellers, in that
            // order; the last query must yield exactly one point.
            var servicePoints = await maps.GetStoresAsync(true, false, false);
            var resellers = await maps.GetStoresAsync(false, true, false);
            var waermePlus = Assert.Single(await maps.GetStoresAsync(false, false, true));

            Assert.NotEmpty(servicePoints);
            Assert.All(servicePoints, point => Assert.Equal(GeoPointType.SERVICE_POINT, point.Type));
            Assert.Equal(new[] { "Handy-Shop Hagen Mitte", "Elektro Schulte" }, resellers.Select(point => point.Name));
            Assert.Equal("Haustechnik Becker", waermePlus.Name);
            // Its details include a web button built from its website, as RulesTests checks in
            // detail.
            Assert.Contains(waermePlus.DetailCells(), cell => cell.CellType == CellTypes.WebButton);
        }

        [Fact]
        public async Task GasStationsLeaveOutDeletedOnesAndThoseWithoutTag7()
        {
            // Forces a fetch so the filter runs on server rows rather than on rows stored earlier.
            MarkChanged("gasstations");
            var gasstations = await maps.GetGasstationsAsync();

            Assert.Equal(new[] { "Erdgastankstelle Hagen-Eckesey", "Erdgastankstelle Iserlohn-Letmathe" }, gasstations.Select(station => station.Name));
        }

        [Fact]
        public async Task HotspotsAndChargePointsAreKeptOnceFetched()
        {
            var hotspots = await maps.GetHotspotsAsync();
            var chargePoints = await maps.GetChargePointsAsync();

            Assert.Contains(hotspots, hotspot => hotspot.Brand == HotspotBrand.mivotra);
            // A second call returns the same IDs, so the hotspots were kept after the first fetch.
            Assert.Equal(hotspots.Select(hotspot => hotspot.ID), (await maps.GetHotspotsAsync()).Select(hotspot => hotspot.ID));
            Assert.Equal(CellTypes.HotspotLoginInfoCell, Assert.Single(hotspots[0].DetailCells()).CellType);
            Assert.Equal(chargePoints.Select(point => point.ID), (await maps.GetChargePointsAsync()).Select(point => point.ID));
            Assert.Contains(chargePoints, point => point.StationId == "DE*SLX*E1001");
        }

        [Fact]
        public async Task ParkingSpacesOfTheBoxAreFilteredByLotsAndGarages()
        {
            // Hagen's centre: Iserlohn's spaces lie outside.
            var all = await maps.GetParkingSpacesAsync(51.35, 7.45, 51.37, 7.48);
            // The two flags after the box ask for lots and garages; without them all three spaces
            // in the box come back.
            var lots = await maps.GetParkingSpacesAsync(51.35, 7.45, 51.37, 7.48, true, false);
            var garages = await maps.GetParkingSpacesAsync(51.35, 7.45, 51.37, 7.48, false, true);

            Assert.Equal(3, all.Count);
            Assert.Equal("Parkplatz Hauptbahnhof", Assert.Single(lots).Name);
            Assert.Equal(new[] { "APCOA Volme Galerie", "Stadt Hagen Parkhaus Rathaus" }, garages.Select(space => space.Name));
            // The first garage has a live availability value, so its details carry the live cell.
            Assert.Contains(garages[0].DetailCells(), cell => cell.CellType == CellTypes.ParkingLiveAvail);
        }

        [Fact]
        public void ParkingSpacesCanBeAskedForATownButNotForTheCountry()
        {
            // A box about a sixth of a degree across is accepted and one about nine by ten degrees
            // is refused, so the size limit lies between them.
            Assert.True(maps.CanGetParkingSpaces(51.265, 7.372, 51.421, 7.602));
            Assert.False(maps.CanGetParkingSpaces(46.24, 5.54, 55.03, 15.57));
        }

        [Fact]
        public async Task AFailedRequestIsAnErrorNotAnEmptyList()
        {
            // Without a gasstations date the request fails, and the service must pass the
            // HttpRequestException on rather than return an empty list.
            var lastUpdate = DeviceFixture.Data.Json["lastUpdate"].AsObject();
            var date = lastUpdate["gasstations"];
            lastUpdate.Remove("gasstations");
            try
            {
                await Assert.ThrowsAsync<HttpRequestException>(() => maps.GetGasstationsAsync());
            }
            finally
            {
                // Restored in finally so later tests still find the date.
                lastUpdate["gasstations"] = date;
            }
        }

        // The server's list changed now.
        private static void MarkChanged(string list)
        {
            // The round-trip "o" format writes an ISO 8601 UTC timestamp newer than any earlier
            // one, so the service sees the list as changed.
            DeviceFixture.Data.Json["lastUpdate"][list] = DateTime.UtcNow.ToString("o");
        }
    }
}
