/*
 * Detail cell carrying a phone number exactly as given; ServicePoint adds one only when its phone
 * is non-empty.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class PhoneNumber : IDetailCell {
        public CellTypes CellType {
            get {
                return CellTypes.PhoneNumber;
            }
        }
        public string Number { get; }

        public PhoneNumber(string number)
        {
            Number = number;
        }
    }
}
