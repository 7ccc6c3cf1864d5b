/*
 * Deserialization shapes for one CDP hotspot. Unlike ChargePoint, the coordinates sit inside the
 * address, and the zip code is itself an object that holds a value.
 */
namespace SyriLio.Services.CDPServices.RestModel
{
    public class Hotspot
    {
        public string brandName { get; set; }
        public string hotspotName { get; set; }
        public HotspotAddress address { get; set; }
    }

    public class HotspotAddress
    {
        public string cityName { get; set; }
        public string streetName { get; set; }
        public ZipCode zipCode { get; set; }
        public float latitude { get; set; }
        public float longitude { get; set; }
    }

    public class ZipCode
    {
        public string value { get; set; }
    }
}
