/*
 * Stores a gas station as a map pin built from a generic place record. FromPlace copies the
 * address, contact and coordinate fields and sets the type to GAS_STATION. DetailCells is not
 * overridden, so the base class's empty list applies.
 */
using SyriLio.Services.CDPServices.RestModel;
using SQLite;

namespace SyriLio.Services.MapsService.Model
{
    [Table("Gasstation")]
    public class Gasstation : GeoPointViewModel
    {
        /// <summary>
        /// Database key generated on insert, separate from any id the place carries.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string AddressAppendix { get; set; }
        public string Description { get; set; }
        public string Phone { get; set; }
        public string State { get; set; }

        public static Gasstation FromPlace(Place place)
        {
            return new Gasstation
            {
                AddressAppendix = place.addressAppendix,
                City = place.city,
                Description = place.description,
                Name = place.name,
                Phone = place.phone,
                State = place.state,
                Street = place.street,
                Zip = place.zip,
                Latitude = place.latitude,
                Longitude = place.longitude,
                Type = GeoPointType.GAS_STATION
            };
        }

        public override ScreenName ScreenName { get { return ScreenName.MapPinGas; } }

        public Gasstation() : base()
        {
        }
    }
}
