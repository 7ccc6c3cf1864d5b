/*
 * Detail cell describing a button with a label and a link; ServicePoint passes its website,
 * already prefixed with a scheme.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class WebButton : IDetailCell
    {
        public CellTypes CellType
        {
            get { return CellTypes.WebButton; }
        }

        public string Text { get; }
        public string Link { get; }

        public WebButton(string text, string link)
        {
            Text = text;
            Link = link;
        }
    }
}
