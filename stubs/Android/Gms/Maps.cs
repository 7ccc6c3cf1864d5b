// Stand-in for Xamarin.GooglePlayServices.Maps: a map without tiles that keeps its camera box (moved by
// AnimateCamera, then reporting camera idle) and its markers, and calls its listeners on the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Widget;
using StandIn;

namespace Android.Gms.Maps
{
    public interface IOnMapReadyCallback
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public sealed class GoogleMap : Java.Lang.Object
    {
        internal readonly List<Marker> Markers = new List<Marker>();

        /// <summary>The visible box; at first about the whole world.</summary>
        internal LatLngBounds Camera = new LatLngBounds(new LatLng(-60, -180), new LatLng(75, 180));
        private IOnMarkerClickListener markerClick;
        private IOnMapClickListener mapClick;
        private IOnCameraIdleListener cameraIdle;

        internal GoogleMap()
        {
        }

        /// <summary>
        /// The library throws a SecurityException when this is turned on without a location
        /// permission. This stub checks no permission and only adds "(my location)" to the screen
        /// line.
        /// </summary>
        public bool MyLocationEnabled { internal get; set; }

        public Projection Projection => new Projection(Camera);

        public void SetOnMarkerClickListener(IOnMarkerClickListener listener)
        {
            markerClick = listener;
        }

        public void SetOnMapClickListener(IOnMapClickListener listener)
        {
            mapClick = listener;
        }

        public void SetOnCameraIdleListener(IOnCameraIdleListener listener)
        {
            cameraIdle = listener;
        }

        /// <summary>
        /// Padding is ignored here, so the camera box and visible region do not change. In the
        /// library, padding shrinks the area that camera moves and the projection use.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public void SetOnMapLoadedCallback(IOnMapLoadedCallback callback)
        {
            Device.Post(() => callback?.OnMapLoaded());
        }

        /// <summary>Moves the camera box; camera idle follows once the move is done.</summary>
        public void AnimateCamera(CameraUpdate update)
        {
            Camera = update.Box;
            Device.Post(() => cameraIdle?.OnCameraIdle());
        }

        public void Clear()
        {
            Markers.Clear();
        }

        internal Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            Markers.Add(marker);
            return marker;
        }

        internal void Describe(Screen screen)
        {
            screen.AddLine($"Map {Camera.Southwest.Latitude:0.####},{Camera.Southwest.Longitude:0.####} .. "
                + $"{Camera.Northeast.Latitude:0.####},{Camera.Northeast.Longitude:0.####}" + (MyLocationEnabled ? " (my location)" : ""));
            screen.AddTap("map", () => mapClick?.OnMapClick(Camera.Center));
            screen.Indented(() => Markers.ToList().ForEach(m =>
            {
                screen.AddLine(m.Label + (m.Icon.Name != null ? " (" + m.Icon.Name + ")" : ""));
                screen.AddTap(m.Label.StartsWith("pin ") ? m.Label.Substring(4) : m.Label, () => markerClick?.OnMarkerClick(m));
            }));
        }

        public interface IOnMapLoadedCallback
        {
            void OnMapLoaded();
        }

        public interface IOnMapClickListener
        {
            void OnMapClick(LatLng point);
        }

        public interface IOnCameraIdleListener
        {
            void OnCameraIdle();
        }

        public interface IOnMarkerClickListener
        {
            bool OnMarkerClick(Marker marker);
        }
    }

    public class MapView : FrameLayout
    {
        private GoogleMap map;

        internal MapView(Context context) : base(context)
        {
        }

        /// <summary>Hands the map to the callback on the main thread.</summary>
        public void GetMapAsync(IOnMapReadyCallback callback)
        {
            Device.Post(() => callback.OnMapReady(map ??= new GoogleMap()));
        }

        /// <summary>
        /// This and the other lifecycle methods below have empty bodies. The library's MapView must
        /// be sent each of these calls to create, run, pause, save and free its map.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnStart()
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnStop()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnLowMemory()
        {
        }

        public void OnSaveInstanceState(Bundle outState)
        {
        }

        internal override void Describe(Screen screen)
        {
            if (map == null)
            {
                screen.AddLine("Map (loading)");
            }
            else
            {
                map.Describe(screen);
            }

            base.Describe(screen);
        }
    }

    public sealed class CameraUpdate : Java.Lang.Object
    {
        internal readonly LatLngBounds Box;

        internal CameraUpdate(LatLngBounds box)
        {
            Box = box;
        }
    }

    public static class CameraUpdateFactory
    {
        /// <summary>The map's closest zoom (21) shows about this many degrees.</summary>
        private static readonly double MinSpan = 360 / Math.Pow(2, 21);

        /// <summary>The square box around the bounds' center that shows them with the padding on a screen
        /// 1000 pixels wide, at most zoom 21.</summary>
        public static CameraUpdate NewLatLngBounds(LatLngBounds bounds, int padding)
        {
            var span = Math.Max(bounds.Northeast.Latitude - bounds.Southwest.Latitude, bounds.Northeast.Longitude - bounds.Southwest.Longitude);
            return new CameraUpdate(Around(bounds.Center, Math.Max(MinSpan, span * 1000 / Math.Max(100, 1000 - 2 * padding))));
        }

        /// <summary>A box 360/2^zoom degrees wide and high around the point.</summary>
        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom)
        {
            return new CameraUpdate(Around(latLng, 360 / Math.Pow(2, zoom)));
        }

        private static LatLngBounds Around(LatLng center, double span)
        {
            return new LatLngBounds(
                new LatLng(center.Latitude - span / 2, center.Longitude - span / 2),
                new LatLng(center.Latitude + span / 2, center.Longitude + span / 2));
        }
    }

    public sealed class Projection : Java.Lang.Object
    {
        internal Projection(LatLngBounds box)
        {
            VisibleRegion = new VisibleRegion(box);
        }

        public VisibleRegion VisibleRegion { get; }
    }
}

namespace Android.Gms.Maps.Model
{
    public sealed class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public sealed class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast)
        {
            Southwest = southwest;
            Northeast = northeast;
        }

        public LatLng Southwest { get; }

        public LatLng Northeast { get; }

        internal LatLng Center => new LatLng((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

        internal bool Contains(LatLng point)
        {
            return point.Latitude >= Southwest.Latitude && point.Latitude <= Northeast.Latitude
                && point.Longitude >= Southwest.Longitude && point.Longitude <= Northeast.Longitude;
        }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly List<LatLng> points = new List<LatLng>();

            public Builder Include(LatLng point)
            {
                points.Add(point);
                return this;
            }

            public LatLngBounds Build()
            {
                // The library throws a Java IllegalStateException with this message, not a .NET
                // InvalidOperationException.
                if (points.Count == 0)
                {
                    throw new InvalidOperationException("no included points");
                }

                // A plain minimum and maximum is taken here, so bounds never cross the 180°
                // meridian. The library's builder picks the narrower longitude span, which can
                // wrap across it.
                return new LatLngBounds(
                    new LatLng(points.Min(p => p.Latitude), points.Min(p => p.Longitude)),
                    new LatLng(points.Max(p => p.Latitude), points.Max(p => p.Longitude)));
            }
        }
    }

    public sealed class VisibleRegion : Java.Lang.Object
    {
        internal VisibleRegion(LatLngBounds box)
        {
            LatLngBounds = box;
        }

        public LatLngBounds LatLngBounds { get; }
    }

    public sealed class MarkerOptions : Java.Lang.Object
    {
        internal LatLng Position;
        internal string Label;
        internal BitmapDescriptor Icon = BitmapDescriptorFactory.DefaultMarker();

        public MarkerOptions SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
            return this;
        }
    }

    public sealed class Marker : Java.Lang.Object
    {
        internal readonly string Label;
        internal readonly LatLng Position;
        internal BitmapDescriptor Icon;
        internal object Tag;
        private readonly GoogleMap map;

        internal Marker(GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            Label = options.Label;
            Position = options.Position;
            Icon = options.Icon;
        }

        public void SetIcon(BitmapDescriptor icon)
        {
            Icon = icon;
        }

        internal void Remove()
        {
            map.Markers.Remove(this);
        }
    }

    public sealed class BitmapDescriptor : Java.Lang.Object
    {
        /// <summary>What the screen calls the icon: the drawable's name.</summary>
        internal readonly string Name;

        internal BitmapDescriptor(string name)
        {
            Name = name;
        }
    }

    public static class BitmapDescriptorFactory
    {
        public static BitmapDescriptor DefaultMarker()
        {
            return new BitmapDescriptor(null);
        }

        public static BitmapDescriptor FromResource(int resourceId)
        {
            return new BitmapDescriptor(AppResources.Name("Drawable", resourceId) ?? resourceId.ToString());
        }
    }
}
