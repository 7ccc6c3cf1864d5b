/*
 * Declares an empty static helper class in the common namespace.
 */
namespace SyriLio.Common
{
    public static class GeneralHelper
    {
    }
}
