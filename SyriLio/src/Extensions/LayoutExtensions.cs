using Xamarin.Forms;
using SyriLio.Services;

namespace SyriLio.Extensions
{
    public static class LayoutExtensions
    {
        public static void AddStatusBarMargin(this Layout layout)
        {
            double StatusBarOffset = IsIPhoneXGeneration() ? 44 : 0;
            double NewTopMargin = layout.Margin.Top + StatusBarOffset;
            layout.Margin = new Thickness(
                layout.Margin.Left,
                NewTopMargin,
                layout.Margin.Right,
                layout.Margin.Bottom);
        }

        private static bool IsIPhoneXGeneration()
        {
            return Device.RuntimePlatform.Equals("iOS") && DependencyService.Get<IDeviceService>().IsIPhoneXGeneration();
        }
    }
}
