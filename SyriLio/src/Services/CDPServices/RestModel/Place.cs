/*
 * Deserialization shapes for a CDP place, which StoreResponse and GasstationResponse both use.
 * MapsService converts each place into a Gasstation, or into a ServicePoint tagged as a service
 * point or a reseller, through their FromPlace methods. Tag and Property are small id/name and
 * key/value pairs carried inside a place.
 */
using System.Collections.Generic;

namespace SyriLio.Services.CDPServices.RestModel
{
    /// <summary>
    /// A store, reseller or gas station as the CDP service sends it.
    /// </summary>
    public class Place
    {
        public string addressAppendix { get; set; }
        public string city { get; set; }
        public string description { get; set; }
        public string name { get; set; }
        public string phone { get; set; }
        public string state { get; set; }
        public string street { get; set; }
        public string zip { get; set; }
        public string fax { get; set; }
        public string mail { get; set; }
        public string website { get; set; }
        /// <summary>
        /// Coordinates arrive as float, which holds about seven significant digits, so 51.3670777
        /// keeps only about 51.36708.
        /// </summary>
        public float latitude { get; set; }
        public float longitude { get; set; }
        public bool mobilePlace { get; set; }
        public Carrier carrier { get; set; }
        public IEnumerable<Tag> tags { get; set; }
        public IEnumerable<Category> categories { get; set; }
        public IEnumerable<Property> properties { get; set; }
        public bool deleted { get; set; }
    }

    public class Tag
    {
        public int id { get; set; }
        public string name { get; set; }
    }

    public class Property
    {
        public string propertyKey { get; set; }
        public string propertyValue { get; set; }
    }
}
