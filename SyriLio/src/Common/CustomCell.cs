/*
 * A list cell that adds one colour, SelectedBackgroundColor, kept in the BindableProperty system
 * so XAML, styles and bindings can set it.
 */
using Xamarin.Forms;

namespace SyriLio.Common
{
    public class CustomCell : ViewCell
    {
        /// <summary>
        /// When nothing sets the colour, reads return Color.White.
        /// </summary>
        public static readonly BindableProperty SelectedBackgroundColorProperty =
            BindableProperty.Create(nameof(SelectedBackgroundColor), typeof(Color), typeof(CustomCell), Color.White);

        public Color SelectedBackgroundColor
        {
            get { return (Color)GetValue(SelectedBackgroundColorProperty); }
            set { SetValue(SelectedBackgroundColorProperty, value); }
        }
    }
}
