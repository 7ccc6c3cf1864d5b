/*
 * Deserialization shapes for one CDP charge point as ChargePointsResponse lists it, with address
 * and coordinates as nested objects. MapsService turns each one into the map model through
 * ChargePoint.FromRestModel.
 */
namespace SyriLio.Services.CDPServices.RestModel
{
    public class ChargePoint
    {
        public string id { get; set; }
        public string label { get; set; }
        public string stationIdentifier { get; set; }
        public ChargePointAddress address { get; set; }
        public Coordinates coordinates { get; set; }
    }

    public class ChargePointAddress
    {
        public string street { get; set; }
        public string zip { get; set; }
        public string city { get; set; }
    }

    public class Coordinates
    {
        public float lat { get; set; }
        public float lng { get; set; }
    }
}
