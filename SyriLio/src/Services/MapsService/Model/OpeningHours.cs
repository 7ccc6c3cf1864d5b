/*
 * Detail cell with opening-time text and a flag for whether the place is open now;
 * ServicePoint.DetailCells passes false for the flag.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class OpeningHours : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.OpeningHours;
            }
        }
        public string Text { get; }
        public bool IsOpenNow { get; }

        public OpeningHours(string text, bool isOpenNow)
        {
            Text = text;
            IsOpenNow = isOpenNow;
        }
    }
}
