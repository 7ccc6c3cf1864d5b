// Stand-in for the Android device's screen (part of StandIn.Device): the current activity's visible views
// as text lines, and the user's taps and typing on them. Other platform parts (the Xamarin.Forms pages)
// join through ViewParts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace StandIn
{
    /// <summary>What the screen shows: its lines, and the targets of taps and typing by their label.</summary>
    public sealed class Screen
    {
        private readonly List<string> lines = new List<string>();
        private string indent = "";

        internal readonly List<(string Label, Action Action)> Taps = new List<(string, Action)>();
        internal readonly List<(object Owner, string Label, Action<string> Type)> Edits = new List<(object, string, Action<string>)>();

        public IReadOnlyList<string> Lines => lines;

        /// <summary>Adds the text's non-empty lines, at the current indent.</summary>
        public void AddLine(string text)
        {
            foreach (var line in (text ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0))
            {
                lines.Add(indent + line);
            }
        }

        public void AddTap(string label, Action action)
        {
            if (!string.IsNullOrWhiteSpace(label))
            {
                Taps.Add((label.Trim(), action));
            }
        }

        /// <summary>A field that takes typing; tapping its label gives it the focus.</summary>
        public void AddEdit(object owner, string label, Action<string> type)
        {
            Edits.Add((owner, label, type));
            AddTap(label, () => Device.Focused = owner);
        }

        /// <summary>Adds a visible view: through the first ViewPart that takes it, else as the view describes itself.
        /// A bottom sheet shows indented unless hidden (state 5).</summary>
        public void Add(View view)
        {
            if (view.Visibility != ViewStates.Visible || view.SheetBehavior?.State == 5)
            {
                return;
            }

            if (view.SheetBehavior != null)
            {
                AddLine("Sheet:");
                Indented(() => AddOwn(view));
            }
            else
            {
                AddOwn(view);
            }
        }

        /// <summary>Adds what body adds one level further in; with a bullet, its first line starts with "- ".</summary>
        public void Indented(Action body, bool bullet = false)
        {
            var start = lines.Count;
            var outer = indent;
            indent += "  ";
            body();
            indent = outer;
            if (bullet && lines.Count > start)
            {
                lines[start] = outer + "- " + lines[start].TrimStart();
            }
        }

        private void AddOwn(View view)
        {
            if (!Device.ViewParts.Any(part => part(view, this)))
            {
                view.Describe(this);
            }
        }
    }

    public static partial class Device
    {
        /// <summary>Describers of views the stand-in's own widgets do not cover (e.g. a Xamarin.Forms page's
        /// view): asked for each visible view; one that returns true has added the view's lines and targets.</summary>
        public static List<Func<View, Screen, bool>> ViewParts { get; } = new List<Func<View, Screen, bool>>();

        /// <summary>The screen now: the loading overlay, the activity, its action bar and its visible views.</summary>
        public static Screen ReadScreen()
        {
            var screen = new Screen();
            if (HudText != null)
            {
                screen.AddLine("(( " + (HudText.Length > 0 ? HudText : "...") + " ))");
            }

            var activity = CurrentActivity;
            if (activity == null)
            {
                screen.AddLine("(no activity: the app is closed)");
                return screen;
            }

            screen.AddLine("== " + activity.GetType().Name + " ==");
            activity.DescribeActionBar(screen);
            screen.Add(activity.Decor);
            return screen;
        }

        public static IReadOnlyList<string> Describe()
        {
            return ReadScreen().Lines;
        }

        /// <summary>Taps what the screen labels text (exactly, else ignoring case, else the first label containing
        /// it) and runs until idle; false if nothing has that label.</summary>
        public static bool Tap(string text)
        {
            using var restore = MakeMainThread();
            var taps = ReadScreen().Taps;
            var action = taps.FirstOrDefault(t => t.Label == text).Action
                ?? taps.FirstOrDefault(t => string.Equals(t.Label, text, StringComparison.OrdinalIgnoreCase)).Action
                ?? taps.FirstOrDefault(t => t.Label.Contains(text, StringComparison.OrdinalIgnoreCase)).Action;
            action?.Invoke();
            RunUntilIdle();
            return action != null;
        }

        /// <summary>Types text into the focused field (else the first on screen) and runs until idle.</summary>
        public static bool Type(string text)
        {
            using var restore = MakeMainThread();
            var edits = ReadScreen().Edits;
            var edit = edits.FirstOrDefault(e => e.Owner == Focused).Type ?? edits.FirstOrDefault().Type;
            edit?.Invoke(text);
            RunUntilIdle();
            return edit != null;
        }
    }
}
