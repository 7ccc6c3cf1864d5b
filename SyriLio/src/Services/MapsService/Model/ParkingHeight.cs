/*
 * Detail cell carrying preformatted parking height text, identified by the ParkingHeight cell
 * type.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class ParkingHeight : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.ParkingHeight;
            }
        }

        public string Text { get; }

        public ParkingHeight(string text)
        {
            Text = text;
        }
    }
}
