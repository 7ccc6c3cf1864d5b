using SyriLio.Resources;

namespace SyriLio.Services.MapsService.Model
{
    /// <summary>
    /// The detail cell of a hotspot: how to log in, as HTML.
    /// </summary>
    public class HotspotLoginInfo : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.HotspotLoginInfoCell;
            }
        }

        public string LoginInfo { get; }

        public HotspotLoginInfo()
        {
            LoginInfo = OnTheRoadResources.HotspotLoginInfo;
        }
    }
}
