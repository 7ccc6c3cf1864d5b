/*
 * Implements the base analytics service's two send hooks for Google Analytics on Android, with
 * both sharing one tracker.
 */
using Android.Gms.Analytics;
using SyriLio.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(SyriLio.Droid.AnalyticsService))]

namespace SyriLio.Droid
{
    /// <summary>
    /// Sends the app's events and screen visits to Google Analytics.
    /// </summary>
    public class AnalyticsService : AbstractAnalyticsService
    {
        private Tracker tracker;

        /// <summary>
        /// Made from the Forms context on the first hit, then reused for every later one.
        /// </summary>
        private Tracker Tracker => tracker ?? (tracker = GoogleAnalytics.GetInstance(Forms.Context).NewTracker(TrackingID));

        protected override void SendEvent(EventCategory category, string action, string label = null)
        {
            Tracker.Send(new HitBuilders.EventBuilder().SetCategory(category.ToString()).SetAction(action).SetLabel(label).Build());
        }

        protected override void SendScreenVisit(ScreenName screenName)
        {
            // The screen name is set on the tracker first, so the screen view hit built next
            // carries it.
            Tracker.SetScreenName(screenName.ToString());
            Tracker.Send(new HitBuilders.ScreenViewBuilder().Build());
        }
    }
}
