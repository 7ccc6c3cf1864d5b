/*
 * Plain data for a modal dialog: its type, headline, body text and button title, all settable
 * without checks.
 */
namespace SyriLio.Services 
{
	public class ModalMessage
	{
        public MessageType MessageType { get; set; }

        public string HeadlineText { get; set; }

        public string MessageText { get; set; }

        public string ButtonTitle { get; set; }
    }
}
