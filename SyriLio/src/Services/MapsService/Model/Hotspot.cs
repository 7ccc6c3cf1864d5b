/*
 * Converts a hotspot from the service into a stored map pin, choosing its brand from the brand
 * name string. Every hotspot offers the same single login-info detail cell.
 */
using System.Collections.Generic;
using SyriLio.Services.CDPServices.RestModel;
using SQLite;

namespace SyriLio.Services.MapsService.Model
{
    [Table("Hotspot")]
    public class Hotspot : GeoPointViewModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public HotspotBrand Brand { get; set; }

        public static Hotspot FromRestModel(CDPServices.RestModel.Hotspot restHotspot)
        {
            // Starts at the default brand; only exact, case-sensitive matches of the three names
            // below change it, so "Mivotra" or an unknown name stays at the default.
            HotspotBrand brand = HotspotBrand.SELLALIX;
            if (restHotspot.brandName == "SELLALIX OWL")
            {
                brand = HotspotBrand.SELLALIX_OWL;
            }
            else if (restHotspot.brandName == "mivotra")
            {
                brand = HotspotBrand.mivotra;
            }
            else if (restHotspot.brandName == "miralin")
            {
                brand = HotspotBrand.miralin;
            }

            // The address, its zipCode and zipCode.value must all be present, because the zip is
            // read from that nested value.
            return new Hotspot
            {
                Brand = brand,
                City = restHotspot.address.cityName,
                Name = restHotspot.hotspotName,
                Street = restHotspot.address.streetName,
                Zip = restHotspot.address.zipCode.value,
                Latitude = restHotspot.address.latitude,
                Longitude = restHotspot.address.longitude,
                Type = GeoPointType.HOTSPOT
            };
        }

        /// <summary>
        /// The detail view does not depend on the hotspot's data: it always holds one login-info
        /// cell.
        /// </summary>
        public override List<IDetailCell> DetailCells()
        {
            List<IDetailCell> list = new List<IDetailCell>();
            HotspotLoginInfo cell = new HotspotLoginInfo();
            list.Add(cell);
            return list;
        }

        public override ScreenName ScreenName { get { return ScreenName.MapPinHotspot; } }

        public Hotspot() : base()
        {
        }
    }
}
