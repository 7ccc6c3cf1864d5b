using SyriLio.Helpers;
using SyriLio.Resuorces;

namespace SyriLio.Common
{
    public static class GeneralHelper
    {
    }
}
