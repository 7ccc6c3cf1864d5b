/*
 * Lists opening-hours keys: single weekdays, weekday ranges, or None as the zero value.
 */
namespace SyriLio.Services.MapsService.Model
{
    public enum OpeningTimeKey
    {
        None,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        MondayFriday,
        MondaySaturday
    }
}
