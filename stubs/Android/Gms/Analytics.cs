// Stand-in for Xamarin.GooglePlayServices.Analytics: a tracker that, instead of sending its hits to Google
// Analytics, prints each one on the device's console ("analytics <tracking id>: t=event ec=... ea=... el=...").
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;

namespace Android.Gms.Analytics
{
    public sealed class GoogleAnalytics : Java.Lang.Object
    {
        private GoogleAnalytics()
        {
        }

        /// <summary>
        /// The library's GetInstance gives one shared instance for the app; this stub makes a new
        /// one on each call.
        /// </summary>
        public static GoogleAnalytics GetInstance(Context context)
        {
            return new GoogleAnalytics();
        }

        public Tracker NewTracker(string trackingId)
        {
            return new Tracker(trackingId);
        }
    }

    public sealed class Tracker : Java.Lang.Object
    {
        private readonly string trackingId;
        private string screenName;

        internal Tracker(string trackingId)
        {
            this.trackingId = trackingId;
        }

        public void SetScreenName(string screenName)
        {
            this.screenName = screenName;
        }

        public void Send(IDictionary<string, string> hit)
        {
            var fields = hit.Where(f => f.Value != null).Select(f => f.Key.TrimStart('&') + "=" + f.Value);
            Console.WriteLine("analytics " + trackingId + ": " + string.Join(" ", fields) + (screenName != null ? " cd=" + screenName : ""));
        }
    }

    public static class HitBuilders
    {
        public class ScreenViewBuilder : Java.Lang.Object
        {
            public IDictionary<string, string> Build()
            {
                return new Dictionary<string, string> { ["&t"] = "screenview" };
            }
        }

        public class EventBuilder : Java.Lang.Object
        {
            private readonly Dictionary<string, string> hit = new Dictionary<string, string> { ["&t"] = "event" };

            public EventBuilder SetCategory(string category)
            {
                hit["&ec"] = category;
                return this;
            }

            public EventBuilder SetAction(string action)
            {
                hit["&ea"] = action;
                return this;
            }

            public EventBuilder SetLabel(string label)
            {
                hit["&el"] = label;
                return this;
            }

            public IDictionary<string, string> Build()
            {
                return new Dictionary<string, string>(hit);
            }
        }
    }
}
