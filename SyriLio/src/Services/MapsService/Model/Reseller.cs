/*
 * Stores a reseller as a map pin built from a place record, keeping its contact details, carrier
 * name and tag names. The reseller subtype is decided during conversion from the place's
 * categories. The tag list is persisted through a text blob column.
 */
using System.Collections.Generic;
using System.Linq;
using SyriLio.Services.CDPServices.RestModel;
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SyriLio.Services.MapsService.Model
{
    [Table("Reseller")]
    public class Reseller : GeoPointViewModel
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }

        public string AddressAppendix { get; set; }
        public string State { get; set; }
        public string Description { get; set; }
        public string Fax { get; set; }
        public string Mail { get; set; }
        public bool MobilePlace { get; set; }
        public string Phone { get; set; }
        public string Website { get; set; }
        public string CarrierName { get; set; }
        /// <summary>
        /// SQLite-Net Extensions serializes Tags into TagNamesBlobbed on write and restores the
        /// list from it on read, so the two properties must stay together.
        /// </summary>
        [TextBlob("TagNamesBlobbed")]
        public List<string> Tags { get; set; }
        public string TagNamesBlobbed { get; set; }

        public static Reseller FromPlace(Place place, GeoPointType type)
        {
            // Only RESELLER is refined: a place with the category key installateure_waerme_plus
            // becomes RESELLER_WAERME_PLUS. Any other type passes through unchanged, and the else
            // branch reassigns the same value.
            if (type == GeoPointType.RESELLER)
            {
                // no reseller type but sanitaer/waermepumpe business type
                if (place.categories.Any(category => category.categoryKey == "installateure_waerme_plus"))
                {
                    type = GeoPointType.RESELLER_WAERME_PLUS;
                }
                else
                {
                    type = GeoPointType.RESELLER;
                }
            }
            // place.carrier and place.tags must be non-null, since their members are read
            // directly; place.categories must also be non-null when the type is RESELLER.
            return new Reseller
            {
                AddressAppendix = place.addressAppendix,
                City = place.city,
                Description = place.description,
                Fax = place.fax,
                Mail = place.mail,
                MobilePlace = place.mobilePlace,
                Name = place.name,
                Phone = place.phone,
                State = place.state,
                Street = place.street,
                Zip = place.zip,
                Website = place.website,
                CarrierName = place.carrier.name,
                Latitude = place.latitude,
                Longitude = place.longitude,
                Type = type,
                Tags = place.tags.Select(tag => tag.name).ToList()
            };
        }

        public override ScreenName ScreenName { get { return ScreenName.MapPinReseller; } }

        public Reseller() : base()
        {
        }
    }
}
