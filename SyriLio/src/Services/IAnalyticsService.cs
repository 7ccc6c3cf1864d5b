/*
 * Tracks analytics under a tracking ID: entering screens, button events named by enum or string
 * with a screen or label, process success, failure with error text or cancellation, and teaser
 * events.
 */
namespace SyriLio.Services
{
    public interface IAnalyticsService
    {
        string TrackingID { get; }

        void EnterScreen(AnalyticsScreen screen);
        void SendButtonEvent(ButtonName evnt, ScreenName clickedFrom);
        void SendProcessSuccess(ProcessAction evnt);
        void SendProcessFailure(ProcessAction evnt, string error);
        void SendProcessCancel(ProcessAction evnt);
        void SendButtonEvent(ButtonName evnt, string label);
        void SendButtonEvent(string buttonName, string label);
        void SendTeaserEvent(EventAction action, string label);
    }
}
