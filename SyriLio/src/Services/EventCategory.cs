/*
 * Lists analytics event categories for buttons, web view events, process outcomes and teasers.
 */
namespace SyriLio.Services
{
    public enum EventCategory
    {
        Button,
        Webview_Events,
        Webview_Ausflugsziele,
        Webview_Nachrichten,
        ProcessSuccess,
        ProcessError,
        ProcessCancel,
        Teaser,
    }
}
