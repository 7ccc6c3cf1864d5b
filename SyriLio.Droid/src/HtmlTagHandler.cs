using Android.Text;
using Org.Xml.Sax;

namespace SyriLio.Droid
{
    /// <summary>
    /// Handles the list tags Html.FromHtml leaves to the app: each list item starts a new line with a bullet,
    /// and a line break follows the list.
    /// </summary>
    public class HtmlTagHandler : Java.Lang.Object, Html.ITagHandler
    {
        public void HandleTag(bool opening, string tag, IEditable output, IXMLReader xmlReader)
        {
            if (tag == "li" && opening)
            {
                output.Append("\n• ");
            }
            else if (tag == "ul" && !opening)
            {
                output.Append("\n");
            }
        }
    }
}
