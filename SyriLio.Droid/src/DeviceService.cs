/*
 * Answers the shared code's device questions on Android: the model comes from Build.Model, and the
 * iPhone X check is always false.
 */
using Android.OS;
using SyriLio.Services;

[assembly: Xamarin.Forms.Dependency(typeof(SyriLio.Droid.DeviceService))]

namespace SyriLio.Droid
{
    public class DeviceService : IDeviceService
    {
        public string GetDeviceModel()
        {
            return Build.Model;
        }

        public bool IsIPhoneXGeneration()
        {
            return false;
        }
    }
}
