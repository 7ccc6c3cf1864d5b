/*
 * Detail cell carrying preformatted parking price text, identified by the ParkingPrices cell type.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class ParkingPrices : IDetailCell {

        public CellTypes CellType {
            get {
                return CellTypes.ParkingPrices;
            }
        }
        public string Text { get; }

        public ParkingPrices(string text)
        {
            Text = text;
        }
    }
}
