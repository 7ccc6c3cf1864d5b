/*
 * Maps the app's typed analytics calls onto two operations that a platform subclass implements:
 * SendEvent, with a category, an action and an optional label, and SendScreenVisit. Enum values
 * are sent by their names through ToString(), so renaming an enum member changes what is reported.
 */
using System;
using SyriLio.Resources;

namespace SyriLio.Services
{
    public abstract class AbstractAnalyticsService : IAnalyticsService
    {
        protected abstract void SendEvent(EventCategory category, string action, string label = null);
        protected abstract void SendScreenVisit(ScreenName screenName);

        /// <summary>
        /// Gets the tracking identifier.
        /// </summary>
        /// <value>The tracking ID.</value>
        public string TrackingID
        {
            get
            {
                // Always the production ID, whatever the build.
                return AnalyticsResources.ProductionID;
            }
        }

        /// <summary>
        /// Enters the screen.
        /// </summary>
        /// <param name="screen">Screen.</param>
        public void EnterScreen(AnalyticsScreen screen)
        {
            // Screens named None are not reported.
            if (screen.ScreenName != ScreenName.None)
            {
                SendScreenVisit(screen.ScreenName);
            }
        }

        /// <summary>
        /// Sends the button event.
        /// </summary>
        /// <param name="evnt">Evnt.</param>
        /// <param name="label">Screen name.</param>
        public void SendButtonEvent(ButtonName evnt, ScreenName label)
        {
            // The action is the button's enum name and the label is the screen's enum name.
            SendEvent(EventCategory.Button, evnt.ToString(), label.ToString());
        }

        /// <summary>
        /// Sends the process success event.
        /// </summary>
        /// <param name="evnt">Evnt.</param>
        public void SendProcessSuccess(ProcessAction evnt)
        {
            // Sent without a label, so the subclass receives null for it.
            SendEvent(EventCategory.ProcessSuccess, evnt.ToString());
        }

        /// <summary>
        /// Sends the process failure event.
        /// </summary>
        /// <param name="evnt">Evnt.</param>
        /// <param name="error">Error.</param>
        public void SendProcessFailure(ProcessAction evnt, string error)
        {
            // The error text goes out as the event label.
            SendEvent(EventCategory.ProcessError, evnt.ToString(), error);
        }

        /// <summary>
        /// Sends the process cancel event.
        /// </summary>
        /// <param name="evnt">Evnt.</param>
        public void SendProcessCancel(ProcessAction evnt)
        {
            SendEvent(EventCategory.ProcessCancel, evnt.ToString());
        }
        public void SendButtonEvent(ButtonName evnt, String label)
        {
            SendEvent(EventCategory.Button, evnt.ToString(), label);
        }
        /// <summary>
        /// For buttons without a ButtonName value; the given name is sent as it is.
        /// </summary>
        public void SendButtonEvent(String buttonName, String label)
        {
            SendEvent(EventCategory.Button, buttonName, label);
        }
        public void SendTeaserEvent(EventAction action, String label) {
            SendEvent(EventCategory.Teaser, action.ToString(), label);
        }
    }
}
