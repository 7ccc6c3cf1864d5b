/*
 * Adds 44 units to a layout's top margin on iOS when IDeviceService reports an iPhone X generation
 * device, leaving other sides unchanged. Each call adds to the current margin again.
 */
using Xamarin.Forms;
using SyriLio.Services;

namespace SyriLio.Extensions
{
    public static class LayoutExtensions
    {
        public static void AddStatusBarMargin(this Layout layout)
        {
            double statusBarOffset = IsIPhoneXGeneration() ? 44 : 0;
            double newTopMargin = layout.Margin.Top + statusBarOffset;
            layout.Margin = new Thickness(
                layout.Margin.Left,
                newTopMargin,
                layout.Margin.Right,
                layout.Margin.Bottom);
        }

        private static bool IsIPhoneXGeneration()
        {
            return Device.RuntimePlatform.Equals(Device.iOS) && DependencyService.Get<IDeviceService>().IsIPhoneXGeneration();
        }
    }
}
