// Stand-in for Xamarin.Android.Support.Design: BottomSheetBehavior (one a view; its state hides the sheet
// on the screen at 5 and is reported to the callback), BottomNavigationView (a menu of items, one checked;
// a tap asks the listener) and TextInputLayout (the hint of its field).
using Android.Content;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using StandIn;

namespace Android.Support.Design.Widget
{
    public class BottomSheetBehavior : Java.Lang.Object
    {
        public const int StateCollapsed = 4;
        public const int StateHidden = 5;

        private readonly View view;
        private int state = StateCollapsed;
        private BottomSheetCallback callback;

        private BottomSheetBehavior(View view)
        {
            this.view = view;
        }

        public int PeekHeight
        {
            set { }
        }

        public bool Hideable
        {
            set { }
        }

        /// <summary>A change reaches the callback once the sheet has settled.</summary>
        public int State
        {
            get => state;
            set
            {
                if (state != value)
                {
                    state = value;
                    Device.Post(() => callback?.OnStateChanged(view, value));
                }
            }
        }

        public static BottomSheetBehavior From(View view)
        {
            return view.SheetBehavior ??= new BottomSheetBehavior(view);
        }

        public void SetBottomSheetCallback(BottomSheetCallback callback)
        {
            this.callback = callback;
        }

        public abstract class BottomSheetCallback : Java.Lang.Object
        {
            public abstract void OnSlide(View bottomSheet, float slideOffset);

            public abstract void OnStateChanged(View bottomSheet, int newState);
        }
    }

    public class BottomNavigationView : FrameLayout
    {
        private readonly SimpleMenu menu = new SimpleMenu();
        private IOnNavigationItemSelectedListener listener;

        internal BottomNavigationView(Context context) : base(context)
        {
        }

        public IMenu Menu => menu;

        public ColorStateList ItemIconTintList
        {
            set { }
        }

        public ColorStateList ItemTextColor
        {
            set { }
        }

        /// <summary>Adds the items of Resources/menu/&lt;name&gt;.xml; the first is checked.</summary>
        public void InflateMenu(int resId)
        {
            AppResources.InflateMenu(resId, menu);
            if (menu.Items.Count > 0 && !menu.Items.Exists(i => i.Checked))
            {
                menu.Items[0].Checked = true;
            }
        }

        public void SetOnNavigationItemSelectedListener(IOnNavigationItemSelectedListener listener)
        {
            this.listener = listener;
        }

        /// <summary>"Bottom bar: *checked* | other": a tap asks the listener and checks the item if it agrees.</summary>
        internal override void Describe(Screen screen)
        {
            screen.AddLine("Bottom bar: " + string.Join(" | ", menu.Items.ConvertAll(i => i.Checked ? "*" + i.Title + "*" : i.Title)));
            menu.Items.ForEach(i => screen.AddTap(i.Title, () =>
            {
                if (listener == null || listener.OnNavigationItemSelected(i))
                {
                    i.SetChecked(true);
                }
            }));
        }

        public interface IOnNavigationItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }
    }

    public class TextInputLayout : ViewGroup
    {
        internal TextInputLayout(Context context) : base(context)
        {
        }

        public string Hint { internal get; set; }
    }
}
