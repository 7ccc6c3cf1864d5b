/*
 * RecyclerView adapter that lists several map points, one PoiHolder per row. Each holder gets the
 * listener, so a tapped row reports its point, and setting Items refreshes the whole list.
 */
using Android.Content;
using Android.Support.V7.Widget;
using Android.Views;
using SyriLio.Services.MapsService.Model;
using System.Collections.Generic;

namespace SyriLio.Droid
{
    public class MultiPoiAdapter : RecyclerView.Adapter
    {
        private List<GeoPointViewModel> items;

		public List<GeoPointViewModel> Items {
			get { return items; }
			set {
				items = value;
				this.NotifyDataSetChanged ();
			}
		}

		private IMultiPoiAdapterListener clickListener;


		public MultiPoiAdapter(IMultiPoiAdapterListener listener)
		{
			clickListener = listener;
		}

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((PoiHolder)holder).Bind(items[position]);
        }

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
			var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.details_sheet_poi_item, parent, false);
			return new PoiHolder(itemView, clickListener);
        }

		/// <summary>
		/// A null list counts as zero rows, so the adapter can be attached before Items is set.
		/// </summary>
		public override int ItemCount => items?.Count ?? 0;


    }


}
