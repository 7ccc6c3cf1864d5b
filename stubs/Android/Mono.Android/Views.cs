// Stand-in for Mono.Android's Android.Views: View and ViewGroup (a tree the device stand-in describes and
// taps), LayoutInflater (inflates the app's layout XML, see StandIn.AppResources), menus and Window.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.Design.Widget;
using StandIn;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    [Flags]
    public enum SoftInput
    {
        AdjustPan = 32
    }

    [Flags]
    public enum ShowAsAction
    {
        Always = 2
    }

    public class View : Java.Lang.Object
    {
        internal int Id;
        internal ViewGroup Parent;
        internal BottomSheetBehavior SheetBehavior;

        internal View(Context context)
        {
            Context = context;
        }

        public event EventHandler Click;

        public Context Context { get; }

        public Resources Resources => Resources.Instance;

        public ViewStates Visibility { get; set; }

        /// <summary>Drawing is not done on the stand-in.</summary>
        public Drawable Background
        {
            set { }
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// The color is dropped in this stub, unlike Android, which makes it the view's background.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
        }

        /// <summary>
        /// Padding is ignored in this stub, unlike Android, where it is stored and changes the
        /// view's layout.
        /// </summary>
        public View FindViewById(int id)
        {
            return Find(id);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Find(id);
        }

        internal virtual View Find(int id)
        {
            return id != 0 && Id == id ? this : null;
        }

        internal virtual bool Clickable => Click != null;

        internal string IdName => AppResources.Name("Id", Id);

        internal virtual void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The view itself or the nearest ancestor that takes a tap.</summary>
        internal View ClickTarget()
        {
            var view = this;
            while (view != null && !view.Clickable)
            {
                view = view.Parent;
            }

            return view;
        }

        /// <summary>Adds the view's lines and tap targets; a clickable view is tappable by its id name.</summary>
        internal virtual void Describe(Screen screen)
        {
            if (Clickable)
            {
                screen.AddTap(IdName, PerformClick);
            }
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        internal ViewGroup(Context context) : base(context)
        {
        }

        public void AddView(View child)
        {
            if (child.Parent != null)
            {
                // This stub throws InvalidOperationException, where Android throws
                // IllegalStateException for a child that already has a parent.
                throw new InvalidOperationException("The specified child already has a parent.");
            }

            Children.Add(child);
            child.Parent = this;
        }

        /// <summary>
        /// The layout params are ignored in this stub, unlike Android, which gives them to the
        /// added child.
        /// </summary>
        public void AddView(View child, LayoutParams @params)
        {
            AddView(child);
        }

        public void RemoveView(View child)
        {
            Children.Remove(child);
            child.Parent = null;
        }

        internal void RemoveAllViews()
        {
            Children.ToList().ForEach(RemoveView);
        }

        internal override View Find(int id)
        {
            return base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
        }

        internal override void Describe(Screen screen)
        {
            base.Describe(screen);
            Children.ToList().ForEach(screen.Add);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            /// <summary>
            /// Width and height are not stored in this stub, unlike Android, whose LayoutParams
            /// keep them in Width and Height.
            /// </summary>
            internal LayoutParams(int width, int height)
            {
            }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        /// <summary>Builds the views of Resources/layout/&lt;name&gt;.xml; attached, it returns the parent.</summary>
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = AppResources.Inflate(context, resource);
            // When the view is not attached, this stub does not use root at all, unlike Android,
            // which uses it to build the inflated view's layout params.
            if (attachToRoot && root != null)
            {
                root.AddView(view);
                return root;
            }

            return view;
        }
    }

    public interface IMenu
    {
        void Clear();

        IMenuItem FindItem(int id);

        int Size();

        IMenuItem GetItem(int index);

        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IMenuItem
    {
        int ItemId { get; }

        IMenuItem SetTitle(string title);

        IMenuItem SetChecked(bool @checked);

        IMenuItem SetIcon(int iconRes);

        void SetShowAsAction(ShowAsAction actionEnum);
    }

    internal sealed class SimpleMenu : IMenu
    {
        internal readonly List<SimpleMenuItem> Items = new List<SimpleMenuItem>();

        public void Clear() => Items.Clear();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public int Size() => Items.Count;

        public IMenuItem GetItem(int index) => Items[index];

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new SimpleMenuItem(this, itemId) { Title = title };
            Items.Add(item);
            return item;
        }
    }

    internal sealed class SimpleMenuItem : IMenuItem
    {
        internal string Title;
        internal bool Checked;
        private readonly SimpleMenu menu;

        internal SimpleMenuItem(SimpleMenu menu, int itemId)
        {
            this.menu = menu;
            ItemId = itemId;
        }

        public int ItemId { get; }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }

        /// <summary>Checking an item unchecks the others (the menus here are single-choice).</summary>
        public IMenuItem SetChecked(bool @checked)
        {
            if (@checked)
            {
                menu.Items.ForEach(i => i.Checked = false);
            }

            Checked = @checked;
            return this;
        }

        /// <summary>
        /// The icon is ignored in this stub, unlike Android, which sets it on the item.
        /// </summary>
        public IMenuItem SetIcon(int iconRes) => this;

        public void SetShowAsAction(ShowAsAction actionEnum)
        {
        }
    }

    public class MenuInflater : Java.Lang.Object
    {
        internal MenuInflater()
        {
        }
    }

    /// <summary>Window decoration is not drawn on the stand-in.</summary>
    public class Window : Java.Lang.Object
    {
        internal Window()
        {
        }

        public void SetStatusBarColor(Color color)
        {
        }

        public void SetSoftInputMode(SoftInput mode)
        {
        }
    }
}
