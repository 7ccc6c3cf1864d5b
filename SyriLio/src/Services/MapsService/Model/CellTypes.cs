/*
 * Lists the kinds of cell in a map point's detail view, from opening hours and phone numbers to
 * buttons and parking details.
 */
namespace SyriLio.Services.MapsService.Model
{
    public enum CellTypes
    {
        Info,
        OpeningHours,
        PhoneNumber,
        SimpleText,
        StartAppButton,
        WebButton,
        HotspotLoginInfoCell,
        ParkingCount,
        ParkingPrices,
        ParkingHeight,
        ParkingLiveAvail,
        ParkingLit,
        MobilityInfoCell,
        Parkopedia
    }
}
