/*
 * Lists the message display kinds: locked-screen retry or support, error box and success box.
 */
namespace SyriLio.Services
{
    public enum MessageType
    {
        LockedScreenRetry,
        LockedScreenSupport,
        ErrorBox,
        SuccessBox,
    }
}
