/*
 * Platform hook that clears cookies, taking no arguments and returning nothing.
 */
namespace SyriLio.Services
{
    public interface IClearCookies
    {
        void Clear();
    }
}
