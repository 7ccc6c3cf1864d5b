/*
 * Base for every map pin kind, holding the shared location, address and type fields and a screen
 * name each subclass must supply. Its detail cell list is empty unless a subclass overrides it.
 */
using System.Collections.Generic;

namespace SyriLio.Services.MapsService.Model
{
    public abstract class GeoPointViewModel
    {
        public float Latitude { get; set; }
        public float Longitude { get; set; }
        public string Name { get; set; }
        public string City { get; set; }
        public string Street { get; set; }
        public string Zip { get; set; }
        public GeoPointType Type { get; set; }

        public abstract ScreenName ScreenName { get; }

        public virtual List<IDetailCell> DetailCells()
        {
            return new List<IDetailCell>();
        }
    }
}
