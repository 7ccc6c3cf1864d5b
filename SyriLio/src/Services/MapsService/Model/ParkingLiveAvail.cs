/*
 * Detail cell that pairs a live availability value, kept as text, with the time it was probed.
 * Both are public mutable fields rather than read-only properties.
 */
using SyriLio.Resources;
using System;

namespace SyriLio.Services.MapsService.Model
{
    public class ParkingLiveAvail : IDetailCell
    {
        public string Available;
        public DateTime ProbeTime;

        public CellTypes CellType {
            get {
                return CellTypes.ParkingLiveAvail;
            }
        }

        public ParkingLiveAvail(string available, DateTime probeTime)
        {
            Available = available;
            ProbeTime = probeTime;
        }
    }
}
