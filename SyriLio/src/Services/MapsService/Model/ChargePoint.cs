/*
 * Maps a charge point received from the service onto a locally stored map pin and supplies the
 * detail cells shown for it. FromRestModel copies the label, station identifier, address and
 * coordinates, and sets the type to CHARGE_POINT. DetailCells returns the same four cells in a
 * fixed order, whatever the point's data: a description, an app-launch button, an advantages text
 * and the mobility info list.
 */
using System.Collections.Generic;
using SyriLio.Services.CDPServices.RestModel;
using SyriLio.Resources;
using SQLite;

namespace SyriLio.Services.MapsService.Model
{
    [Table("ChargePoint")]
    public class ChargePoint : GeoPointViewModel
    {
        /// <summary>
        /// Local database key generated on insert; UniqueId keeps the service's own id separately.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string UniqueId { get; set; }
        public string StationId { get; set; }

        /// <summary>
        /// Expects address and coordinates on the rest model to be non-null, since their members
        /// are read directly.
        /// </summary>
        public static ChargePoint FromRestModel(CDPServices.RestModel.ChargePoint restModel)
        {
            return new ChargePoint
            {
                UniqueId = restModel.id,
                Name = restModel.label,
                StationId = restModel.stationIdentifier,
                Street = restModel.address.street,
                Zip = restModel.address.zip,
                City = restModel.address.city,
                Latitude = restModel.coordinates.lat,
                Longitude = restModel.coordinates.lng,
                Type = GeoPointType.CHARGE_POINT
            };
        }

        public override List<IDetailCell> DetailCells()
        {
            List<IDetailCell> list = new List<IDetailCell>();
            SimpleText descriptionCell = new SimpleText(OnTheRoadResources.emobilityDescription);
            list.Add(descriptionCell);
            // The button carries the mobility app's identifiers, so the consumer can launch that
            // app rather than a web page.
            StartAppButton appButton = new StartAppButton(OnTheRoadResources.emobilityButtonText, Constants.SELLALIX_MOBILITY_APP_ID, Constants.SELLALIX_MOBILITY_APP_PACKAGE);
            list.Add(appButton);
            InfoText infoCell = new InfoText(OnTheRoadResources.emobilityAdvantages);
            list.Add(infoCell);
            MobilityInfoCell mobilityInfoCell = new MobilityInfoCell();
            list.Add(mobilityInfoCell);
            return list;
        }

        public override ScreenName ScreenName { get { return ScreenName.MapPinStrom; } }

        public ChargePoint() : base()
        {
        }
    }
}
