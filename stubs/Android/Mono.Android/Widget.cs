// Stand-in for Mono.Android's Android.Widget: text views, buttons and check boxes, images, layouts,
// EditText and AutoCompleteTextView (typing runs the adapter's Filter as Android does: PerformFiltering on a
// worker thread, PublishResults and OnFilterComplete on the main thread), ArrayAdapter and Filter.
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.Design.Widget;
using Android.Util;
using Android.Views;
using Java.Lang;
using StandIn;

namespace Android.Widget
{
    public class TextView : View
    {
        internal string Hint;
        private string text = "";

        internal TextView(Context context) : base(context)
        {
        }

        public string Text
        {
            get => text;
            set => text = value ?? "";
        }

        public ICharSequence TextFormatted
        {
            set => Text = value?.ToString();
        }

        public void SetText(int resid)
        {
            Text = AppResources.Value("String", "string", resid);
        }

        public Typeface Typeface
        {
            set { }
        }

        public void SetTextColor(Color color)
        {
        }

        public void SetTextSize(ComplexUnitType unit, float size)
        {
        }

        public void SetLinkTextColor(ColorStateList colors)
        {
        }

        /// <summary>
        /// This stub does not change the text, unlike Android, which shows the text in capitals
        /// when this is set.
        /// </summary>
        public void SetAllCaps(bool allCaps)
        {
        }

        /// <summary>Its text lines; a tap on one goes to the nearest clickable view.</summary>
        internal override void Describe(Screen screen)
        {
            screen.AddLine(Text);
            var target = ClickTarget();
            if (target != null)
            {
                foreach (var line in Text.Split('\n'))
                {
                    screen.AddTap(line, target.PerformClick);
                }
            }

            base.Describe(screen);
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        /// <summary>
        /// The attributes are ignored in this stub, unlike Android, which applies them to the
        /// button.
        /// </summary>
        public Button(Context context, IAttributeSet attrs) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context)
        {
        }

        internal override bool Clickable => true;

        internal virtual string Shown => "[" + Text + "]";

        internal override void Describe(Screen screen)
        {
            screen.AddLine(Shown);
            screen.AddTap(Text, PerformClick);
            screen.AddTap(IdName, PerformClick);
        }
    }

    public class CompoundButton : Button
    {
        internal CompoundButton(Context context) : base(context)
        {
        }

        public bool Checked { get; set; }

        internal override void PerformClick()
        {
            Checked = !Checked;
            base.PerformClick();
        }

        internal override string Shown => (Checked ? "[x] " : "[ ] ") + Text;
    }

    public class ImageView : View
    {
        internal int ImageResource;

        internal ImageView(Context context) : base(context)
        {
        }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
        }

        public void SetImageDrawable(Drawable drawable)
        {
            // The drawable is not kept in this stub, unlike Android, which shows it, so this image
            // describes as having no drawable.
            ImageResource = 0;
        }

        /// <summary>"(drawable)", or "[drawable]" when it takes taps (by the drawable's or the id's name).</summary>
        internal override void Describe(Screen screen)
        {
            var name = ImageResource != 0 ? AppResources.Name("Drawable", ImageResource) : null;
            if (Clickable)
            {
                screen.AddLine("[" + (name ?? IdName ?? "image") + "]");
                screen.AddTap(name, PerformClick);
            }
            else if (name != null)
            {
                screen.AddLine("(" + name + ")");
            }

            base.Describe(screen);
        }
    }

    public class FrameLayout : ViewGroup
    {
        internal FrameLayout(Context context) : base(context)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        internal RelativeLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h)
            {
            }
        }
    }

    public class EditText : TextView
    {
        internal EditText(Context context) : base(context)
        {
        }

        /// <summary>What a user's typing does: replaces the text.</summary>
        internal virtual void Type(string typed)
        {
            Text = typed;
        }

        internal override void Describe(Screen screen)
        {
            var hint = Hint ?? (Parent as TextInputLayout)?.Hint;
            screen.AddLine((hint == null ? "" : hint + ": ") + "[" + Text + "]");
            screen.AddEdit(this, hint ?? IdName, Type);
        }
    }

    public class AutoCompleteTextView : EditText
    {
        private const int Threshold = 2;
        private ArrayAdapter adapter;
        private bool dropDownShown;

        public AutoCompleteTextView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The attributes are ignored in this stub, unlike Android, which applies them.
        /// </summary>
        public AutoCompleteTextView(Context context, IAttributeSet attrs) : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context)
        {
        }

        public AutoCompleteTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, Resources.Theme popupTheme) : base(context)
        {
        }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public ArrayAdapter Adapter
        {
            set => adapter = value;
        }

        public virtual void OnFilterComplete(int count)
        {
            dropDownShown = count > 0;
        }

        protected virtual void PerformFiltering(ICharSequence text, int keyCode)
        {
            adapter.Filter?.Run(text, OnFilterComplete);
        }

        /// <summary>Typing filters once the text has the threshold's length, else the drop-down closes.</summary>
        internal override void Type(string typed)
        {
            base.Type(typed);
            if (adapter != null && typed.Length >= Threshold)
            {
                PerformFiltering(new CharSequence(typed), 0);
            }
            else
            {
                dropDownShown = false;
            }
        }

        /// <summary>The suggestions of the open drop-down, one line each, tappable by their first text.</summary>
        internal override void Describe(Screen screen)
        {
            base.Describe(screen);
            for (var i = 0; dropDownShown && i < adapter.Count; i++)
            {
                var position = i;
                var texts = new[] { Android.Resource.Id.Text1, Android.Resource.Id.Text2 }
                    .Select(adapter.GetView(i, null, null).FindViewById).OfType<TextView>().Select(t => t.Text).ToList();
                screen.AddLine("> " + string.Join(" / ", texts.Where(t => t.Length > 0)));
                screen.AddTap(texts.FirstOrDefault(), () =>
                {
                    dropDownShown = false;
                    ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(position));
                });
            }
        }
    }

    public abstract class AdapterView : ViewGroup
    {
        internal AdapterView(Context context) : base(context)
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public class ArrayAdapter : Java.Lang.Object
    {
        private readonly Context context;
        private readonly int resource;
        private readonly int textViewResourceId;

        public ArrayAdapter(Context context, int resource, int textViewResourceId)
        {
            this.context = context;
            this.resource = resource;
            this.textViewResourceId = textViewResourceId;
        }

        public virtual int Count => 0;

        /// <summary>
        /// This stub has no filter unless a subclass overrides this, unlike Android, whose
        /// ArrayAdapter returns its own array filter.
        /// </summary>
        public virtual Filter Filter => null;

        public virtual Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>Inflates the row layout and puts the item's text into its text view.</summary>
        public virtual View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(resource, parent, false);
            ((TextView)view.FindViewById(textViewResourceId)).Text = GetItem(position)?.ToString();
            return view;
        }

        /// <summary>The drop-down reads the adapter whenever it is shown.</summary>
        public void NotifyDataSetChanged()
        {
        }

        public void NotifyDataSetInvalidated()
        {
        }
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(ICharSequence constraint);

        protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

        /// <summary>PerformFiltering on a worker thread (an exception there is logged and gives no results),
        /// then PublishResults and the listener on the main thread.</summary>
        internal void Run(ICharSequence constraint, Action<int> onComplete)
        {
            Device.RunInBackground(() =>
            {
                try
                {
                    return PerformFiltering(constraint);
                }
                catch (System.Exception e)
                {
                    Console.Error.WriteLine("Filter: an exception occurred during PerformFiltering: " + e);
                    // This null reaches PublishResults in this stub, unlike Android, which passes
                    // an empty FilterResults after such an exception.
                    return null;
                }
            }, results =>
            {
                PublishResults(constraint, results);
                onComplete(results?.Count ?? 0);
            });
        }

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }

            public int Count { get; set; }
        }
    }
}
