using System;

namespace SyriLio.Core
{
    public static class DateTimeExtensions
    {
        /// <summary>
        ///    Millis the specified date.
        /// </summary>
        /// <returns>The millis.</returns>
        /// <param name="date">Date.</param>
        public static long Millis(this DateTime date)
        {
            var epoch = new DateTime(1970, 1, 1);

            var epochTimeSpan = date.ToUniversalTime() - epoch;

            return (long)epochTimeSpan.TotalMilliseconds;
        }

        /// <summary>
        ///    Froms the millis.
        /// </summary>
        /// <returns>The millis.</returns>
        /// <param name="millis">Millis.</param>
        public static DateTime FromMillis(this long millis)
        {
            DateTime dateTime = new DateTime(1970, 1, 1);
            dateTime = dateTime.AddMilliseconds(millis);
            return dateTime.ToLocalTime();
        }
    }
}
