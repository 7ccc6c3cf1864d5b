/*
 * Stores one keyed opening-time entry in the database, linked to its service point through a
 * foreign key column.
 */
using SQLite;
using SQLiteNetExtensions.Attributes;

namespace SyriLio.Services.MapsService.Model
{
    public class OpeningTime
    {
        [AutoIncrement, PrimaryKey]
        public int ID { get; set; }
        public OpeningTimeKey key { get; set; }
        public string value { get; set; }

        [ForeignKey(typeof(ServicePoint))]
        public int ServicePointKeyOpeningTime { get; set; }

        public OpeningTime() { }
    }
}
