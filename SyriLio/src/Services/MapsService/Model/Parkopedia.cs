/*
 * Detail cell holding a single URL under the Parkopedia cell type, set once at construction.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class Parkopedia : IDetailCell
    {
        public CellTypes CellType {
            get {
                return CellTypes.Parkopedia;
            }
        }
        public string Url { get; }

        public Parkopedia(string url)
        {
            Url = url;
        }
    }
}
