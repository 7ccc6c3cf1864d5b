/*
 * Detail cell whose text is an HTML ordered list of the mobility app's features, built from
 * localized resource strings. The list has five items, and the fifth nests a circle-styled
 * unordered list of three sub-features.
 */
using SyriLio.Resources;

namespace SyriLio.Services.MapsService.Model
{
    public class MobilityInfoCell : IDetailCell
    {
        public string MobilityInfo
        {
            get
            {
                // The markup is rebuilt on every read, so it always reflects whatever the resource
                // properties return at that moment rather than a cached copy. The nested ul sits
                // inside the fifth li, so the three sub-items render under that entry. Changing
                // the order of these concatenations changes the displayed order and nesting
                // directly.
                string text = "<ol>" +
                                                              "<li>" + OnTheRoadResources.ePowerOverview + "</li>" +
                                                             "<li>" + OnTheRoadResources.LiveStatus + "</li>" +
                                                              "<li>" + OnTheRoadResources.FilterStuff + "</li>" +
                                                              "<li>" + OnTheRoadResources.Favourites + "</li>" +
                                                               "<li>" + OnTheRoadResources.TankCard +
                                                                      "<ul style=\"list-style-type: circle;\">" +
                                                                             "<li>" + OnTheRoadResources.ScanQR + "</li>" +
                                                                              "<li>" + OnTheRoadResources.History + "</li>" +
                                                                              "<li>" + OnTheRoadResources.SendFeedback + "</li>" +
                                                                    "</ul>" +
                                                               "</li>" +
                                                       "</ol>";
                return text;
            }
         }

        public CellTypes CellType
        {
            get { return CellTypes.MobilityInfoCell; }
        }
    }
}
