/*
 * Button appearance: adds background, border and highlight colours and a border switch to the
 * foreground colour, font and size that the base style handles.
 */
using SyriLio.Core;
using Xamarin.Forms;

namespace SyriLio.Theme
{
    public class ButtonStyle : Core.Style
    {
        /// <summary>
        /// Gets or sets a value indicating whether we should show a border the Buttons button.
        /// </summary>
        public bool ShowBorder { get; set; }

        /// <summary>
        /// This is the only constructor and it assigns both colours, so the Fuchsia defaults never
        /// survive construction.
        /// </summary>
        public Color BorderColor { get; set; } = Color.Fuchsia;

        public Color HighlightedColor { get; set; } = Color.Fuchsia;

        public ButtonStyle(Color backgroundColor, Color borderColor, Color highlightedColor, bool showBorder, Color foregroundColor, string font, float fontSize) : base(foregroundColor, font, fontSize)
        {
            this.BackgroundColor = backgroundColor;
            this.BorderColor = borderColor;
            this.ShowBorder = showBorder;
            this.HighlightedColor = highlightedColor;
        }
    }
}
