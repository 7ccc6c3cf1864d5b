/*
 * Lets detail-view cells expose which CellTypes kind they are.
 */
namespace SyriLio.Services.MapsService.Model
{
    public interface IDetailCell
    {
        CellTypes CellType { get;}
    }
}
