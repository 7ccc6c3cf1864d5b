/*
 * A StackLayout that carries a start and an end colour as plain, non-bindable properties.
 */
using Xamarin.Forms;

namespace SyriLio.Common
{
    public class GradientStack : StackLayout
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
    }
}
