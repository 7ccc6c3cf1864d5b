// Stand-in for Xamarin.Android.Support.v7.AppCompat: AppCompatActivity with its support action bar (the
// toolbar line of the screen: up button and options menu), the AppCompat widgets and Toolbar.
using System.Linq;
using Android.App;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Widget;
using StandIn;

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
        private Toolbar toolbar;
        private ActionBar actionBar;

        public ActionBar SupportActionBar => actionBar;

        public void SetSupportActionBar(Toolbar toolbar)
        {
            this.toolbar = toolbar;
            actionBar = new ActionBar();
        }

        /// <summary>
        /// This always returns false here; AppCompat navigates to the parent activity when the app
        /// declares one, and then returns true.
        /// </summary>
        public virtual bool OnSupportNavigateUp()
        {
            return false;
        }

        /// <summary>"Toolbar: [←] [item]...": the up button (tap "←") and the options menu items.</summary>
        internal override void DescribeActionBar(Screen screen)
        {
            if (toolbar == null || toolbar.Visibility != Views.ViewStates.Visible)
            {
                base.DescribeActionBar(screen);
                return;
            }

            var items = BuildOptionsMenu().Items;
            screen.AddLine("Toolbar:" + (actionBar.HomeAsUp ? " [←]" : "") + string.Concat(items.Select(i => " [" + i.Title + "]")));
            if (actionBar.HomeAsUp)
            {
                screen.AddTap("←", () => OnSupportNavigateUp());
            }

            items.ForEach(i => screen.AddTap(i.Title, () => SelectOptionsItem(i)));
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        internal bool HomeAsUp;

        internal ActionBar()
        {
        }

        /// <summary>
        /// This is ignored in this stub, whereas AppCompat shows or hides the title.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            HomeAsUp = showHomeAsUp;
        }

        public void SetDisplayShowHomeEnabled(bool showHome)
        {
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : Views.ViewGroup
    {
        internal Toolbar(Context context) : base(context)
        {
        }
    }

    public class AppCompatTextView : TextView
    {
        public AppCompatTextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The attrs argument is ignored here, whereas AppCompat applies the attributes it holds.
        /// </summary>
        public AppCompatTextView(Context context, IAttributeSet attrs) : base(context)
        {
        }

        public AppCompatTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context)
        {
        }
    }

    public class AppCompatImageView : ImageView
    {
        internal AppCompatImageView(Context context) : base(context)
        {
        }
    }

    public class AppCompatCheckBox : CompoundButton
    {
        public AppCompatCheckBox(Context context) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs) : base(context)
        {
        }

        public AppCompatCheckBox(Context context, IAttributeSet attrs, int defStyleAttr) : base(context)
        {
        }
    }
}
