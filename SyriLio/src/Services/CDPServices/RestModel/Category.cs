/*
 * Holds a place category; categoryKey selects reseller subtypes, and name feeds a service point's
 * consulting text.
 */
namespace SyriLio.Services.CDPServices.RestModel
{
    public class Category
    {
        public string categoryKey { get; set; }
        public bool deleted { get; set; }
        public string id { get; set; }
        public string name { get; set; }

        public Category()
        {
        }
    }
}
