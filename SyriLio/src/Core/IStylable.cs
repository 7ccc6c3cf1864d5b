/*
 * Lets a view receive and apply a Xamarin.Forms Style.
 */
using Xamarin.Forms;

namespace SyriLio.Core
{
    public interface IStylable
    {
        void ApplyStyle(Style style);
    }
}
