/*
 * Detail cell carrying informational text, tagged with CellTypes.Info so consumers can tell it
 * apart.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class InfoText : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.Info;
            }
        }
        public string Text { get; }

        public InfoText(string text)
        {
            Text = text;
        }
    }
}
