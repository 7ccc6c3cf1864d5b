/*
 * Detail cell describing a button that opens another app. It holds the label and one app
 * identifier per mobile platform, so the consumer can pick the one that matches its platform.
 */
namespace SyriLio.Services.MapsService.Model
{
    public class StartAppButton : IDetailCell
    {
        public CellTypes CellType
        {
            get { return CellTypes.StartAppButton; }
        }

        public string Text { get; }
        public string AppleAppIdentifier { get; }
        public string GoogleAppIdentifier { get; }

        public StartAppButton(string text, string appleAppIdentifier, string googleAppIdentifier)
        {
            Text = text;
            AppleAppIdentifier = appleAppIdentifier;
            GoogleAppIdentifier = googleAppIdentifier;
        }
    }
}
