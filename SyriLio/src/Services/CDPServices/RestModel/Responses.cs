/*
 * Top-level JSON wrappers, each named for the key its list or date arrives under. MapsService
 * reads reseller lists through StoreResponse.stores as well. It compares
 * LastUpdateResponse.lastUpdate by ticks with the value it kept.
 */
using System;
using System.Collections.Generic;

namespace SyriLio.Services.CDPServices.RestModel
{
    public class StoreResponse
    {
        public List<Place> stores { get; set; }
    }

    public class GasstationResponse
    {
        public List<Place> gasstations { get; set; }
    }

    public class HotspotResponse
    {
        public List<Hotspot> hotspots { get; set; }
    }

    public class ChargePointsResponse
    {
        public List<ChargePoint> chargePoints { get; set; }
    }

    public class ParkingSpaceResponse
    {
        public List<ParkingSpace> spaces { get; set; }
    }

    public class LastUpdateResponse
    {
        public DateTime lastUpdate { get; set; }
    }
}
