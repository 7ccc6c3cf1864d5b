/*
 * Detail cell carrying preformatted parking count text, identified by the ParkingCount cell type.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class ParkingCount : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.ParkingCount;
            }
        }

        public string Text { get; }

        public ParkingCount(string text)
        {
            Text = text;
        }
    }
}
