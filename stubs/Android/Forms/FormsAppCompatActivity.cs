// Stand-in for Xamarin.Forms.Platform.Android's FormsAppCompatActivity and the platform behind it: the
// activity shows the Application (its MainPage, above it the modal pages) as its content; the pages shown get
// Appearing and Disappearing and their elements their renderers; alerts (Page.DisplayAlert) show until the
// user taps one of their buttons; the back key goes to the Xamarin.Forms navigation; the activity's first
// start, later starts and stops send the Application Start, Resume and Sleep.
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.Support.V7.App.AppCompatActivity
    {
        internal Application Application;
        internal readonly List<AlertArguments> Alerts = new List<AlertArguments>();
        private readonly HashSet<Page> watched = new HashSet<Page>();
        private List<Page> shown = new List<Page>();
        private bool started;
        private bool syncPosted;

        protected void LoadApplication(Application application)
        {
            Application = application;
            Decor.RemoveAllViews();
            Decor.AddView(new FormsView(this));
            application.PropertyChanged += (sender, e) => Changed();
            application.ModalPushed += (sender, e) => Changed();
            application.ModalPopped += (sender, e) => Changed();
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                if (Owns(page))
                {
                    Alerts.Add(alert);
                }
            });
            Changed();
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (started)
            {
                Application?.SendResume();
            }
            else
            {
                Application?.SendStart();
            }

            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            Application?.SendSleep();
        }

        /// <summary>An open alert is cancelled; else the top page (modal or main) handles the key: a navigation
        /// page pops, a modal page is closed; what nothing handles closes the activity.</summary>
        public override void OnBackPressed()
        {
            if (Alerts.Count > 0)
            {
                Answer(Alerts[0], false);
            }
            else if (Application == null || !Root.SendBackButtonPressed())
            {
                base.OnBackPressed();
            }
        }

        /// <summary>The page on top: the last modal page, else the main page.</summary>
        internal Page Root => Application.NavigationProxy.ModalStack.LastOrDefault() ?? Application.MainPage;

        internal void Answer(AlertArguments alert, bool accepted)
        {
            Alerts.Remove(alert);
            alert.SetResult(accepted);
        }

        private bool Owns(Element element)
        {
            while (element != null && element != Application)
            {
                element = element.Parent;
            }

            return element != null;
        }

        private void Changed()
        {
            if (!syncPosted)
            {
                syncPosted = true;
                StandIn.Device.Post(Sync);
            }
        }

        /// <summary>Brings the platform up to date with the app's pages: the chain of pages now shown (the root
        /// and the current page of each container in it) appears, the pages no longer shown disappear, and every
        /// page the app holds gets its elements' renderers.</summary>
        private void Sync()
        {
            syncPosted = false;
            var now = new List<Page>();
            for (var page = Root; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
            {
                now.Add(page);
            }

            shown.Except(now).Reverse().ToList().ForEach(page => page.SendDisappearing());
            foreach (var root in new[] { Application.MainPage }.Concat(Application.NavigationProxy.ModalStack).Where(p => p != null))
            {
                Attach(root);
            }

            now.ForEach(page => page.SendAppearing());
            shown = now;
        }

        private void Attach(Element element)
        {
            if (element is Page page)
            {
                page.IsPlatformEnabled = true;
                if (page is IPageContainer<Page> && watched.Add(page))
                {
                    page.PropertyChanged += (sender, e) =>
                    {
                        if (e.PropertyName == "CurrentPage")
                        {
                            Changed();
                        }
                    };
                }
            }
            else if (element is VisualElement visual)
            {
                Renderers.Get(visual, this);
            }

            element.LogicalChildren.ToList().ForEach(Attach);
        }
    }

    /// <summary>The activity's content view: the Xamarin.Forms app (described by PageScreen).</summary>
    internal sealed class FormsView : global::Android.Views.View
    {
        internal FormsView(FormsAppCompatActivity activity) : base(activity)
        {
            Activity = activity;
        }

        internal FormsAppCompatActivity Activity { get; }
    }
}
