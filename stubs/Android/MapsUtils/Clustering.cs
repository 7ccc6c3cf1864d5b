// Stand-in for Xamarin.Android.Maps.Utils (android-maps-utils clustering): the cluster manager keeps its
// items; Cluster() groups the items in the visible box on a 6x6 grid, and the renderer shows a cell of more
// than 3 items as one cluster marker, else a marker for each item. Marker taps reach the cluster or item
// listener.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering.View;

namespace Com.Google.Maps.Android.Clustering
{
    public interface IClusterItem
    {
        LatLng Position { get; }

        string Snippet { get; }

        string Title { get; }
    }

    public interface ICluster
    {
        int Size { get; }

        ICollection Items { get; }
    }

    public class ClusterManager : Java.Lang.Object, GoogleMap.IOnMarkerClickListener
    {
        private const int Grid = 6;
        private readonly GoogleMap map;
        private readonly List<Java.Lang.Object> items = new List<Java.Lang.Object>();
        private DefaultClusterRenderer renderer;
        private IOnClusterClickListener clusterClick;
        private IOnClusterItemClickListener itemClick;

        public ClusterManager(Context context, GoogleMap map)
        {
            this.map = map;
            renderer = new DefaultClusterRenderer(context, map, this);
        }

        public DefaultClusterRenderer Renderer
        {
            set => renderer = value;
        }

        public void SetOnClusterClickListener(IOnClusterClickListener listener)
        {
            clusterClick = listener;
        }

        public void SetOnClusterItemClickListener(IOnClusterItemClickListener listener)
        {
            itemClick = listener;
        }

        public void ClearItems()
        {
            items.Clear();
        }

        public void AddItems(ICollection newItems)
        {
            items.AddRange(newItems.Cast<Java.Lang.Object>());
        }

        /// <summary>Groups the visible items by grid cell and renders the groups.</summary>
        public void Cluster()
        {
            var box = map.Projection.VisibleRegion.LatLngBounds;
            int Cell(double value, double from, double to) => Math.Min(Grid - 1, (int)((value - from) / (to - from) * Grid));
            renderer.Render(items.Where(i => box.Contains(((IClusterItem)i).Position))
                .GroupBy(i => (Cell(((IClusterItem)i).Position.Latitude, box.Southwest.Latitude, box.Northeast.Latitude),
                    Cell(((IClusterItem)i).Position.Longitude, box.Southwest.Longitude, box.Northeast.Longitude)))
                .Select(g => new StaticCluster(g.ToList())).ToList());
        }

        public void OnCameraIdle()
        {
            Cluster();
        }

        public bool OnMarkerClick(Marker marker)
        {
            return marker.Tag is ICluster cluster ? clusterClick?.OnClusterClick(cluster) == true
                : marker.Tag is Java.Lang.Object item && itemClick?.OnClusterItemClick(item) == true;
        }

        public interface IOnClusterClickListener
        {
            bool OnClusterClick(ICluster cluster);
        }

        public interface IOnClusterItemClickListener
        {
            bool OnClusterItemClick(Java.Lang.Object item);
        }
    }

    internal sealed class StaticCluster : Java.Lang.Object, ICluster
    {
        private readonly List<Java.Lang.Object> items;

        internal StaticCluster(List<Java.Lang.Object> items)
        {
            this.items = items;
        }

        public int Size => items.Count;

        public ICollection Items => items;

        internal LatLng Position => new LatLng(
            items.Average(i => ((IClusterItem)i).Position.Latitude), items.Average(i => ((IClusterItem)i).Position.Longitude));
    }
}

namespace Com.Google.Maps.Android.Clustering.View
{
    public class DefaultClusterRenderer : Java.Lang.Object
    {
        private const int MinClusterSize = 4;
        private readonly GoogleMap map;
        private readonly List<Marker> markers = new List<Marker>();

        public DefaultClusterRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DefaultClusterRenderer(Context context, GoogleMap map, ClusterManager clusterManager)
        {
            this.map = map;
        }

        /// <summary>The marker now shown for the item, or null.</summary>
        public Marker GetMarker(Java.Lang.Object clusterItem)
        {
            return markers.FirstOrDefault(m => m.Tag == clusterItem);
        }

        protected virtual void OnBeforeClusterItemRendered(Java.Lang.Object item, MarkerOptions markerOptions)
        {
        }

        /// <summary>
        /// A fixed colour is returned for any size. The library's renderer varies the colour's hue
        /// with the cluster size.
        /// </summary>
        protected virtual int GetColor(int clusterSize)
        {
            return new global::Android.Graphics.Color(0x00, 0x99, 0xcc, 0xff);
        }

        /// <summary>Replaces the markers it showed with those of the clusters.</summary>
        internal void Render(List<StaticCluster> clusters)
        {
            markers.ForEach(m => m.Remove());
            markers.Clear();
            foreach (var cluster in clusters.Where(c => c.Size >= MinClusterSize))
            {
                var options = new MarkerOptions { Position = cluster.Position, Label = "cluster " + cluster.Size };
                options.SetIcon(new BitmapDescriptor("cluster, colour #" + GetColor(cluster.Size).ToString("X8")));
                Add(options, cluster);
            }

            foreach (var item in clusters.Where(c => c.Size < MinClusterSize).SelectMany(c => c.Items.Cast<Java.Lang.Object>()))
            {
                var options = new MarkerOptions { Position = ((IClusterItem)item).Position, Label = "pin " + ((IClusterItem)item).Title };
                OnBeforeClusterItemRendered(item, options);
                Add(options, item);
            }
        }

        private void Add(MarkerOptions options, object tag)
        {
            var marker = map.AddMarker(options);
            marker.Tag = tag;
            markers.Add(marker);
        }
    }
}
