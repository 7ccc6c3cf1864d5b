/*
 * Detail cell with no data; its cell type alone is the information.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class ParkingLit : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.ParkingLit;
            }
        }
    }
}
