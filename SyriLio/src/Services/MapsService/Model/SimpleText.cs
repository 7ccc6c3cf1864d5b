/*
 * Detail cell carrying plain text under the SimpleText cell type; used for descriptions and
 * promotion lines.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class SimpleText : IDetailCell {
        public CellTypes CellType {
            get {
                return CellTypes.SimpleText;
            }
        }

        public string Text { get; }

        public SimpleText(string text)
        {
            Text = text;
        }
    }
}
