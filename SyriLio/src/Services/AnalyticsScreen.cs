/*
 * Implemented by screens that report a ScreenName to analytics.
 */
namespace SyriLio.Services
{
    public interface AnalyticsScreen
    {
        ScreenName ScreenName { get; }
    }
}
