/*
 * Lists the categories of map point, with NONE as the zero value.
 */
namespace SyriLio.Services.MapsService.Model
{
    public enum GeoPointType
    {
        NONE,
        CHARGE_POINT,
        GAS_STATION,
        SERVICE_POINT,
        RESELLER,
        RESELLER_WAERME_PLUS,
        PARKING_SPACE,
        HOTSPOT,
    }
}
