/*
 * Reports the device model and whether the device belongs to the iPhone X generation.
 */
namespace SyriLio.Services
{
    public interface IDeviceService
    {
        string GetDeviceModel();
        bool IsIPhoneXGeneration();
    }
}
