// Stand-in for AndHUD (AndroidHUD): the loading overlay, shown as a line at the top of the device's screen.
using Android.Content;
using StandIn;

namespace AndroidHUD
{
    public enum MaskType
    {
        Black = 3
    }

    public class AndHUD
    {
        private AndHUD()
        {
        }

        public static AndHUD Shared { get; } = new AndHUD();

        public void Show(Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black)
        {
            Device.HudText = status ?? "";
        }

        public void Dismiss(Context context = null)
        {
            Device.HudText = null;
        }
    }
}
