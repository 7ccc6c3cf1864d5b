using System.Collections.Generic;

namespace SyriLio.Services.CDPServices.RestModel
{
    /// <summary>
    /// A parking lot or garage as Parkopedia sends it.
    /// </summary>
    public class ParkingSpace
    {
        public string id { get; set; }
        public string lat { get; set; }
        public string lng { get; set; }
        public string title { get; set; }
        public string company { get; set; }
        public string street { get; set; }
        public string city { get; set; }
        public string postcode { get; set; }
        public string dial { get; set; }
        public string features { get; set; }
        /// <summary>Live values ("avail", "probetimeutc"); null when the space has none.</summary>
        public IDictionary<string, string> rt { get; set; }
        public IEnumerable<DGroup> dgroups { get; set; }
    }

    /// <summary>
    /// A group of details of a parking space: "openinghours", "hp", "type", "num", "pay" or "height".
    /// </summary>
    public class DGroup
    {
        public string type { get; set; }
        public List<Dictionary<string, string>> items { get; set; }
    }
}
