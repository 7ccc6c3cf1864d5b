// Stand-in for what Xamarin.Forms.Platform.Android's renderers draw, as lines of the device stand-in's screen
// (a StandIn.Device.ViewParts entry for the FormsAppCompatActivity's content): an open alert, else the top
// page (the last modal page or the main page) with its navigation bar, tabs and visible elements: texts,
// buttons, entries, list rows, images and the views of renderers (web views); with their taps and typing.
using System.Linq;
using StandIn;
using Context = Android.Content.Context;

namespace Xamarin.Forms.Platform.Android
{
    internal static class PageScreen
    {
        internal static bool Describe(global::Android.Views.View view, Screen screen)
        {
            if (!(view is FormsView forms))
            {
                return false;
            }

            var activity = forms.Activity;
            var alert = activity.Alerts.FirstOrDefault();
            if (alert != null)
            {
                screen.AddLine("Alert: " + alert.Title);
                screen.Indented(() => screen.AddLine(alert.Message + "\n" + Bracket(alert.Accept) + " " + Bracket(alert.Cancel)));
                screen.AddTap(alert.Accept, () => activity.Answer(alert, true));
                screen.AddTap(alert.Cancel, () => activity.Answer(alert, false));
            }
            else if (activity.Application != null)
            {
                Page(activity.Root, activity, screen);
            }

            return true;
        }

        /// <summary>A navigation page: "Bar: [←] title [item]..." (if the page shown has a bar, not empty), then that page;
        /// a tabbed page: "Tabs: [*current] [other]...", then the current tab; a content page: its content.</summary>
        private static void Page(Page page, Context context, Screen screen)
        {
            if (page is NavigationPage navigation)
            {
                var current = navigation.CurrentPage;
                var back = current != navigation.RootPage && NavigationPage.GetHasBackButton(current);
                var bar = (back ? " [←]" : "") + " " + current.Title + string.Concat(current.ToolbarItems.Select(i => " " + Bracket(i.Text)));
                if (NavigationPage.GetHasNavigationBar(current) && bar.Trim().Length > 0)
                {
                    screen.AddLine("Bar:" + bar);
                    if (back)
                    {
                        screen.AddTap("←", () => navigation.PopAsync());
                    }

                    current.ToolbarItems.ToList().ForEach(i => screen.AddTap(i.Text, ((IMenuItemController)i).Activate));
                }

                Page(current, context, screen);
            }
            else if (page is TabbedPage tabbed)
            {
                screen.AddLine("Tabs: " + string.Join(" ", tabbed.Children.Select(t => Bracket((t == tabbed.CurrentPage ? "*" : "") + t.Title))));
                tabbed.Children.ToList().ForEach(t => screen.AddTap(t.Title, () => tabbed.CurrentPage = t));
                Page(tabbed.CurrentPage, context, screen);
            }
            else if (page is ContentPage content && content.Content != null)
            {
                Element(content.Content, context, screen);
            }
        }

        /// <summary>A visible element's lines: "text", "[button]", "hint: [text]", "(image)" or "[image]" when it
        /// takes taps, "- row" for list rows, a renderer's view; else its children's lines. An element with a tap
        /// gesture is tapped by its first line.</summary>
        private static void Element(Element element, Context context, Screen screen)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }

            var start = screen.Lines.Count;
            var tap = (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            switch (element)
            {
                case Label label:
                    screen.AddLine(label.FormattedText?.ToString() ?? label.Text);
                    break;
                case Button button:
                    var name = button.Text ?? File(button.ImageSource);
                    screen.AddLine(Bracket(name) + (button.IsEnabled ? "" : " (disabled)"));
                    if (button.IsEnabled)
                    {
                        screen.AddTap(name, button.SendClicked);
                    }

                    break;
                case Entry entry:
                    screen.AddLine(entry.Placeholder + ": [" + entry.Text + "]");
                    screen.AddEdit(entry, entry.Placeholder ?? "entry", typed => entry.Text = typed);
                    break;
                case Image image:
                    screen.AddLine(tap != null ? Bracket(File(image.Source)) : "(" + File(image.Source) + ")");
                    break;
                case Lottie.Forms.AnimationView animation:
                    screen.AddLine("((" + animation.Animation + "))");
                    break;
                case ListView list:
                    Rows(list, context, screen);
                    break;
                default:
                    var renderer = element is VisualElement v ? Renderers.Get(v, context) : null;
                    if (renderer != null)
                    {
                        screen.Add(renderer.View);
                    }
                    else
                    {
                        element.LogicalChildren.ToList().ForEach(child => Element(child, context, screen));
                    }

                    break;
            }

            if (tap != null && screen.Lines.Count > start)
            {
                screen.AddTap(screen.Lines[start].Trim('[', ']', '(', ')', ' '), () => tap.SendTapped((View)element));
            }
        }

        /// <summary>Each row of the list, its cell's lines after "- "; tapping one of its lines taps the row (as the
        /// list view's renderer does: selection, the cell's Tapped, the list's ItemTapped).</summary>
        private static void Rows(ListView list, Context context, Screen screen)
        {
            var cells = list.TemplatedItems.ToList();
            for (var i = 0; i < cells.Count; i++)
            {
                var row = i;
                var start = screen.Lines.Count;
                screen.Indented(() => Cell(cells[row], context, screen), true);
                foreach (var line in screen.Lines.Skip(start).ToList())
                {
                    screen.AddTap(line.TrimStart(' ', '-').Trim('(', ')'), () => list.NotifyRowTapped(row, cells[row]));
                }
            }
        }

        private static void Cell(Cell cell, Context context, Screen screen)
        {
            if (cell is TextCell text)
            {
                screen.AddLine(text.Text + "\n" + text.Detail);
            }
            else if (cell is ViewCell viewCell && viewCell.View != null)
            {
                Element(viewCell.View, context, screen);
            }
        }

        private static string File(ImageSource source)
        {
            return (source as FileImageSource)?.File ?? (source as UriImageSource)?.Uri?.ToString() ?? "image";
        }

        private static string Bracket(string text)
        {
            return text == null ? "" : "[" + text + "]";
        }
    }
}
