// Stand-in for Xamarin.Android.Support.v7.RecyclerView: setting the adapter (or its NotifyDataSetChanged)
// creates and binds a holder for each item and shows the item views as the rows of the list.
using Android.Content;
using Android.Views;
using StandIn;

namespace Android.Support.V7.Widget
{
    public class RecyclerView : ViewGroup
    {
        private Adapter adapter;

        internal RecyclerView(Context context) : base(context)
        {
        }

        /// <summary>
        /// The layout manager is ignored in this stub, while the real RecyclerView positions its
        /// item views through it.
        /// </summary>
        public void SetLayoutManager(LayoutManager layout)
        {
        }

        public void SetAdapter(Adapter adapter)
        {
            if (this.adapter != null)
            {
                this.adapter.Recycler = null;
            }

            this.adapter = adapter;
            if (adapter != null)
            {
                adapter.Recycler = this;
            }

            Rebuild();
        }

        /// <summary>
        /// The real RecyclerView binds only visible rows and reuses holders, but this makes a
        /// holder for every item on each rebuild.
        /// </summary>
        internal void Rebuild()
        {
            RemoveAllViews();
            for (var position = 0; adapter != null && position < adapter.ItemCount; position++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(position));
                adapter.OnBindViewHolder(holder, position);
                AddView(holder.ItemView);
            }
        }

        /// <summary>One bulleted entry a row.</summary>
        internal override void Describe(Screen screen)
        {
            Children.ForEach(row => screen.Indented(() => screen.Add(row), true));
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Recycler;

            public abstract int ItemCount { get; }

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public void NotifyDataSetChanged()
            {
                Recycler?.Rebuild();
            }
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            public ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal LayoutManager()
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }
    }
}
