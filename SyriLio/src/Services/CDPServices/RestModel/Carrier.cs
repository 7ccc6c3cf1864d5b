/*
 * Holds a carrier's id and name as received; Reseller.FromPlace reads the name.
 */
namespace SyriLio.Services.CDPServices.RestModel
{
    public class Carrier
    {
        public string id { get; set; }
        public string name { get; set; }

        public Carrier() { }
    }
}
