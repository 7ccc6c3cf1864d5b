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
            LoginInfo = "<b>So surfen Sie am Hotspot:</b><br/>"
                + "1. WLAN &quot;SELLALIX Hotspot&quot; auswählen.<br/>"
                + "2. Browser öffnen, die Anmeldeseite erscheint.<br/>"
                + "3. Nutzungsbedingungen bestätigen und lossurfen.";
        }
    }
}
