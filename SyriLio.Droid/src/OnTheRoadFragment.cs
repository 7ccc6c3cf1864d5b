/*
 * Hosts the map screen. It forwards lifecycle calls to an embedded MapView, registers one map
 * adapter per bottom-navigation item, and loads the current adapter's markers into a
 * ClusterManager. Control runs from OnCreateFragmentView, which asks for the map, to OnMapReady,
 * which wires the clustering and listeners and calls RefreshUI, and then to OnMapLoaded, which
 * frames the start area and begins the location flow. Switching tabs, returning from search or
 * pressing reload all go through RefreshUI, while camera idle only swaps the reload button for the
 * zoom-out hint. Marker and cluster taps open the activity's bottom sheet.
 */
namespace SyriLio.Droid
{
    using System.Collections.Generic;
    using Android.Gms.Maps;
    using Android.Gms.Maps.Model;
    using Android.Views;
    using Com.Google.Maps.Android.Clustering;
    using Com.Google.Maps.Android.Clustering.View;
    using SyriLio.Core;
    using SyriLio.Services;
    using SyriLio.Services.MapsService;
    using Android.Support.Design.Widget;
    using Plugin.Geolocator;
    using Plugin.Geolocator.Abstractions;
    using Android.OS;
    using System.Threading.Tasks;
    using SyriLio.Services.MapsService.Model;
    using Android.App;
    using AndroidHUD;
    using Android.Support.V4.App;
    using Android.Support.V4.Content;
    using System;
    using Android.Content;
    using Android.Content.PM;
    using Android.Util;
    using SyriLio.Resources;
    using DependencyService = Xamarin.Forms.DependencyService;

    /// <summary>
    /// Renders a map fragment.
    /// </summary>
    public class OnTheRoadFragment 
        : BaseFragment
        , IOnMapReadyCallback
        , GoogleMap.IOnMapLoadedCallback
        , BottomNavigationView.IOnNavigationItemSelectedListener
        , ClusterManager.IOnClusterClickListener
        , ClusterManager.IOnClusterItemClickListener
        , GoogleMap.IOnMapClickListener
        , GoogleMap.IOnCameraIdleListener
    {
        /// <summary>
        /// Bundle key under which OnSaveInstanceState stores the current adapter id and
        /// OnActivityCreated reads it back.
        /// </summary>
        public const string ICI_CURRENT_ITEM = "current_map_item";

        /// <summary>
        /// Request code that OnRequestPermissionsResult matches to recognise the answer to the
        /// location permission request.
        /// </summary>
        private const int RequestLocationId = 4734;

        /// <summary>
        /// Menu item id added in OnCreateOptionsMenu and matched in OnOptionsItemSelected to open
        /// the search screen.
        /// </summary>
        private const int SearchMenuId = 111;

        /// <summary>
        /// Request code sent with the search activity so that OnActivityResult can tell its result
        /// apart.
        /// </summary>
        private const int RequestSearchId = 4711;

        /// <summary>
        /// Both permissions are requested together. OnRequestPermissionsResult checks only the
        /// first grant result, which belongs to the coarse location entry.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {            
            Android.Manifest.Permission.AccessCoarseLocation,
            Android.Manifest.Permission.AccessFineLocation
        };

        private View root;
        private MapView mapView;
        private View progress;
        private GoogleMap map;
        private ClusterManager clusterManager;
        private CustomIconRenderer renderer;
        private StyleButton reloadButton;
        private StyleTextView tooBigArea;
        private IAnalyticsService analyticsService;
        private IMapAdapterService mapAdapterService;
        /// <summary>
        /// OnCreate sets this to false when the fragment is restored from saved state. OnMapLoaded
        /// reads it so that a restored map does not animate back to the start area.
        /// </summary>
        private bool isInitialStart = true;

        public override ScreenName ScreenName
        {
            get { return ScreenName.Unterwegs; }
        }

        /// <summary>
        /// The germany region.
        /// </summary>
        public static LatLngBounds GERMANY =
            new LatLngBounds(
                new LatLng(46.235626d, 5.544105d),
                new LatLng(55.025624d, 15.574888d));

        /// <summary>
        /// Called when view is created.
        /// </summary>
        /// <param name="inflater">The inflater.</param>
        /// <param name="container">The container.</param>
        /// <param name="savedInstanceState">The saved instance state.</param>
        /// <returns>The view.</returns>
        public override View OnCreateFragmentView(
            LayoutInflater inflater,
            ViewGroup container,
            Bundle savedInstanceState)
        {
            root = inflater.Inflate(Resource.Layout.OnTheRoadFragment, container, false);
            mapView = root.FindViewById<MapView>(Resource.Id.mapview);
            progress = root.FindViewById(Resource.Id.progress);

            this.reloadButton = root.FindViewById<StyleButton>(Resource.Id.reload);
            this.reloadButton.Configure(OnTheRoadResources.MapPoiReload, Core.Theme.Button.Border);

            // Converts 10 dp to pixels for the current screen density, so a density of 2.0 gives
            // 20 px of padding on each side of the reload button.
            int spacing = (int) TypedValue.ApplyDimension(ComplexUnitType.Dip, 10, this.Resources.DisplayMetrics);

            this.reloadButton.SetPadding(spacing, spacing, spacing, spacing);
            this.reloadButton.Click += this.ReloadButtonOnClick;

            this.tooBigArea = root.FindViewById<StyleTextView>(Resource.Id.tooBigArea);
            this.tooBigArea.Configure(OnTheRoadResources.ZoomTooFarAway, Core.Theme.Common.PrimaryText);

            // The map arrives later in OnMapReady. Until then map and clusterManager stay null,
            // and RefreshUI returns without loading.
            mapView.GetMapAsync(this);

            return root;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            this.analyticsService = DependencyService.Get<IAnalyticsService>();
            this.mapAdapterService = DependencyService.Get<IMapAdapterService>();

            // Each adapter is keyed by the id of its bottom-navigation item, so
            // OnNavigationItemSelected can switch adapters by passing the menu item id straight
            // through.
            this.mapAdapterService.AddMapAdapter(Resource.Id.stores, new StoresMapAdapter());
            this.mapAdapterService.AddMapAdapter(Resource.Id.hotspot, new HotspotMapAdapter());
            this.mapAdapterService.AddMapAdapter(Resource.Id.energy, new EnergyMapAdapter());
            this.mapAdapterService.AddMapAdapter(Resource.Id.gasstation, new GasStationsMapAdapter());
            this.mapAdapterService.AddMapAdapter(Resource.Id.parking, new ParkingMapAdapter());

            // Without this call the framework never calls OnCreateOptionsMenu, and the search
            // action would not appear.
            this.SetHasOptionsMenu(true);

            // A null bundle means a fresh start rather than a restore, for example after a
            // rotation.
            this.isInitialStart = savedInstanceState == null;
        }        
        
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            // MapView needs its lifecycle forwarded by hand. OnCreate comes first and receives the
            // saved bundle so the map can restore its own state; the overrides below forward the
            // remaining callbacks.
            this.mapView.OnCreate(savedInstanceState);                                    

            // GetInt defaults to -1 when no id was saved. A stored id restores the previous
            // adapter directly; otherwise the activity selects a bottom-bar item from the
            // deep-link argument, falling back to stores.
            if (savedInstanceState != null && savedInstanceState.GetInt(OnTheRoadFragment.ICI_CURRENT_ITEM, -1) > -1)
            {
                int currentMapItem = savedInstanceState.GetInt(OnTheRoadFragment.ICI_CURRENT_ITEM);

                this.mapAdapterService.SetCurrentAdapter(currentMapItem);
            }
            else 
            {
                ((OnTheRoadActivity)this.Activity).SelectBottombarItem(this.Arguments?.GetInt(OnTheRoadActivity.TAB_DEEPLINK) ?? Resource.Id.stores);
            }
        }        
        
        public override void OnStart()
        {
            base.OnStart();

            mapView.OnStart();
        }

        public override void OnResume()
        {
            base.OnResume();

            mapView.OnResume();
        }

        public override void OnPause()
        {
            // The teardown callbacks notify the MapView before the base call, the reverse of the
            // start-up callbacks, where the base call runs first.
            mapView.OnPause();

            base.OnPause();
        }

        public override void OnStop()
        {
            mapView.OnStop();

            base.OnStop();
        }

        public override void OnDestroy()
        {
            mapView.OnDestroy();

            base.OnDestroy();
        }

        public override void OnLowMemory()
        {
            mapView.OnLowMemory();

            base.OnLowMemory();
        }
        
        public override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);

            // The map writes its own state into the same bundle that also carries the adapter id.
            this.mapView.OnSaveInstanceState(outState);

            outState.PutInt(OnTheRoadFragment.ICI_CURRENT_ITEM, this.mapAdapterService.CurrentAdapterId);
        }

        /// <summary>
        /// Called when map instance is set.
        /// </summary>
        /// <param name="googleMap">The map instance.</param>
        public void OnMapReady(GoogleMap googleMap)
        {
            map = googleMap;
            // The cluster manager and its custom renderer need the live map, so they can only be
            // built here.
            clusterManager = new ClusterManager(this.Activity, map);

            this.renderer = new CustomIconRenderer(this.Activity, map, clusterManager);

            clusterManager.Renderer = renderer;
            clusterManager.SetOnClusterClickListener(this);
            clusterManager.SetOnClusterItemClickListener(this);

            // Marker taps go to the cluster manager, which calls OnClusterClick or
            // OnClusterItemClick depending on what was hit.
            map.SetOnMarkerClickListener(clusterManager);
            map.SetOnMapClickListener(this);

            // The camera-idle listener is this fragment rather than the cluster manager, so
            // OnCameraIdle must forward the event for reclustering to happen.
            map.SetOnCameraIdleListener(this);
            map.SetPadding(0, 0, 0, 0);

            map.SetOnMapLoadedCallback(this);

            // Loads the markers now that the map exists, because any earlier RefreshUI call
            // returned without loading.
            this.RefreshUI();
        }

        public void OnMapLoaded()
        {
            // only animate to germany, if this is initial start.
            if (this.isInitialStart)
            {
                // Runs only on a fresh start. The bounds update comes after the map has loaded,
                // and the 20 is padding in pixels around the box.
                this.map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(OnTheRoadFragment.GERMANY, 20));
            }

#pragma warning disable 4014
            this.TryGetLocationAsync();
#pragma warning restore 4014
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
            // ShowAsAction.Always keeps the search icon in the toolbar instead of the overflow
            // menu.
            menu.Add(0, OnTheRoadFragment.SearchMenuId, 0, OnTheRoadResources.Search)
                .SetIcon(Resource.Drawable.ic_search)
                .SetShowAsAction(ShowAsAction.Always);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == OnTheRoadFragment.SearchMenuId)
            {
                this.OpenSearch();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Tries to get location.
        /// </summary>
        private async Task TryGetLocationAsync()
        {
            // Below API level 23 permissions are granted at install time, so the location layer is
            // enabled and the camera centred without asking.
            if ((int)Build.VERSION.SdkInt < 23)
            {
                this.ActivateMyLocation();

                await this.StartRegionFlow(true);
            }
            else
            {
                await this.GetLocationPermissionAsync();
            }
        }

        /// <summary>
        /// Request location permission
        /// </summary>
        private async Task GetLocationPermissionAsync()
        {
            // Only fine location is checked here. If it is granted, the location layer is enabled
            // and the camera centred. If a rationale is due, StartRegionFlow(false) runs, which
            // does nothing as written, and then the permissions are requested. Otherwise they are
            // requested directly, and the answer arrives in OnRequestPermissionsResult.
            if (ContextCompat.CheckSelfPermission(this.Activity, Android.Manifest.Permission.AccessFineLocation) == Permission.Granted)
            {
                this.ActivateMyLocation();

                await this.StartRegionFlow(true);
            }
            else if (this.ShouldShowRequestPermissionRationale(Android.Manifest.Permission.AccessFineLocation))
            {
                await this.StartRegionFlow(false);
                this.RequestPermissions(this.PermissionsLocation, OnTheRoadFragment.RequestLocationId);
            }
            else
            {
                this.RequestPermissions(this.PermissionsLocation, OnTheRoadFragment.RequestLocationId);
            }
        }

        public async override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == OnTheRoadFragment.RequestLocationId)
            {
                // An empty result array, which Android returns when the request is interrupted, is
                // treated the same as a denial.
                if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
                {
                    this.analyticsService.SendButtonEvent(ButtonName.GeolocationErlaubt, ScreenName.Maps);
                    this.ActivateMyLocation();

                    await this.StartRegionFlow(true);
                }
                else
                {
                    this.analyticsService.SendButtonEvent(ButtonName.GeolocationVerweigert, ScreenName.Maps);
                    await this.StartRegionFlow(false);
                }
            }
        }

        /// <summary>
        /// Activates location.
        /// </summary>
        private void ActivateMyLocation()
        {
            // Called only on paths where location access is known to be available: below API 23,
            // after the check succeeds, or after a grant.
            this.map.MyLocationEnabled = true;
        }

        /// <summary>
        /// Start flow for regions.
        /// </summary>
        /// <param name="gpsAllowed">Indicator if gps is allowed.</param>
        private async Task StartRegionFlow(
            bool gpsAllowed)
        {
            // With gpsAllowed false the method does nothing and the camera stays where it is.
            if (gpsAllowed)
            {
                try
                {
                    IGeolocator geolocator = CrossGeolocator.Current;
                    // The accuracy is set to 1000 before asking for a single position.
                    geolocator.DesiredAccuracy = 1000;

                    Plugin.Geolocator.Abstractions.Position position = null;

                    try
                    {
                        // A timeout or a geolocation failure leaves position null, so the camera
                        // simply does not move. Java exceptions are swallowed by the outer catch.
                        position = await geolocator.GetPositionAsync(timeout: null, token: null, includeHeading: false);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (Plugin.Geolocator.Abstractions.GeolocationException)
                    {
                    }

                    if (position != null)
                    {
                        // Centres the camera on the fix at zoom level 15.
                        this.map.AnimateCamera(CameraUpdateFactory.NewLatLngZoom(new LatLng(position.Latitude, position.Longitude), 15));
                    }
                }
                catch (Java.Lang.Exception)
                {
                    // catch java exception.
                }
            }
        }

        /// <summary>
        /// Called when a navigation item is selected.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool OnNavigationItemSelected(IMenuItem item)
        {
            // The menu item id matches the key each adapter was registered under in OnCreate.
            this.mapAdapterService.SetCurrentAdapter(item.ItemId);

            this.analyticsService.SendButtonEvent(
                ButtonName.MapFilter,
                this.mapAdapterService.CurrentAdapter?.ScreenName ?? ScreenName.None);

            // Called directly so the reload button and the zoom-out hint update for the new
            // category before the markers reload.
            this.OnCameraIdle();
            this.RefreshUI();

            return true;
        }

        /// <summary>
        /// Method to open search.
        /// </summary>
        protected void OpenSearch()
        {
            this.analyticsService.SendButtonEvent(
                ButtonName.Adresssuche,
                this.mapAdapterService.CurrentAdapter?.ScreenName ?? ScreenName.None);

            // The search sheet's result comes back to OnActivityResult under RequestSearchId.
            var intent = new Intent(this.Activity, typeof(FilterSearchSheet));
            StartActivityForResult(intent, OnTheRoadFragment.RequestSearchId);
        }

        /// <summary>
        /// Called when activity result is available.
        /// </summary>
        /// <param name="requestCode">The request code.</param>
        /// <param name="resultCode">The result code.</param>
        /// <param name="data">The data.</param>
        public async override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == OnTheRoadFragment.RequestSearchId)
            {
                if (resultCode == Result.Ok)
                {
                    // Builds the target box from the four corner extras, each of which defaults to
                    // 0 if missing.
                    LatLngBounds bounds
                            = new LatLngBounds(
                                new LatLng(
                                    data.GetDoubleExtra(FilterSearchSheet.SOUTH_WEST_LAT, 0),
                                    data.GetDoubleExtra(FilterSearchSheet.SOUTH_WEST_LNG, 0)),
                                new LatLng(
                                    data.GetDoubleExtra(FilterSearchSheet.NORTH_EAST_LAT, 0),
                                    data.GetDoubleExtra(FilterSearchSheet.NORTH_EAST_LNG, 0)));

                    this.map.AnimateCamera(
                        CameraUpdateFactory.NewLatLngBounds(
                            bounds, 
                            padding: 0));
                }

                // Runs for every result of the search request, including a cancel, so the markers
                // reload even when the camera did not move.
                this.RefreshUI();
            }
        }

        /// <summary>
        /// Refreshes ui.
        /// </summary>
        protected async void RefreshUI()
        {
            // The loading indicator is shown first and dismissed on every exit, including the
            // early return before the map is ready.
            AndHUD.Shared.Show(this.Activity, StringResources.LoadingIndicator, maskType: MaskType.Black);

            // Hidden during the load; OnCameraIdle shows it again when the camera settles.
            this.reloadButton.Visibility = ViewStates.Gone;            

            if (this.map == null || this.clusterManager == null)
            {
                AndHUD.Shared.Dismiss();
                return;
            }
            
            // Both the cluster items and the drawn markers are cleared, so the previous category
            // disappears even when the new load is skipped or fails.
            this.clusterManager.ClearItems();                    
            this.map.Clear();

            // CanShowParking limits every category, not only parking. When the visible area is too
            // large, nothing loads and the cleared map stays empty.
            if (this.mapAdapterService.CurrentAdapter != null && this.CanShowParking())
            {
                // The adapter is captured before the await so the result can be checked
                // afterwards. For example, if the user switches from stores to hotspots while
                // stores load, the stores list arrives, no longer matches the current adapter, and
                // is dropped; the RefreshUI started by the switch fills the map.
                var adapter = this.mapAdapterService.CurrentAdapter;

                List<MapClusterItem> items = await this.mapAdapterService.CurrentAdapter?.GetMapMarkers(this.map.Projection.VisibleRegion.LatLngBounds);

                // check if item is still current navigation item after loading items.
                if (adapter == this.mapAdapterService.CurrentAdapter)
                {
                    // The adapters return null only when loading threw. An empty list shows an
                    // empty map and no alert.
                    if (items != null)
                    {
                        this.clusterManager?.AddItems(items);
                        // Cluster() recomputes the groups so the added items actually render.
                        this.clusterManager?.Cluster();
                    }
                    else
                    {
                        //  show alert if nothing could be loaded.
                        AndHUD.Shared.Dismiss();
                        AlertSheet.ShowAlertSheet(this.Activity,
                            OnTheRoadResources.LoadDidFailHeader,
                            OnTheRoadResources.LoadDidFailBody,
                            false);
                    }
                }
            }

            AndHUD.Shared.Dismiss();
        }

        /// <summary>
        /// Called when cluster is clicked.
        /// </summary>
        /// <param name="cluster"></param>
        /// <returns></returns>
        public bool OnClusterClick(ICluster cluster)
        {
            // A cluster of 6 or more zooms to the box around all its items with 100 px padding. A
            // cluster of 5 or fewer opens the bottom sheet listing each item's model.
            if(cluster.Size > 5)
            {
                var builder = new LatLngBounds.Builder();

                foreach (var item in cluster.Items)
                {
                    builder.Include(((IClusterItem)item).Position);
                }

                LatLngBounds bounds = builder.Build();

                // Any failure of the camera animation is swallowed, so the tap has no effect.
                try
                {
                    this.map.AnimateCamera(CameraUpdateFactory.NewLatLngBounds(bounds, padding: 100));
                }
                catch
                {

                }
            }
            else
            {
                var list = new List<GeoPointViewModel>();

                foreach (var item in cluster.Items)
                {
                    list.Add(((MapClusterItem)item).Model);
                }

                ((OnTheRoadActivity)this.Activity).ShowBottomSheet(list);
            }            

            // Returning true consumes the tap, so the map's default marker handling does not also
            // run.
            return true;
        }

        /// <summary>
        /// Called when cluster item is clicked.
        /// </summary>
        /// <param name="clusterItem"></param>
        /// <returns></returns>
        public bool OnClusterItemClick(Java.Lang.Object clusterItem)
        {            
            // The previous selection is cleared before the tapped marker is highlighted, so at
            // most one marker appears selected.
            this.renderer.DeselectMarker();

            var item = clusterItem as MapClusterItem;

            if (item != null)
            {
                this.renderer.SelectMarker(item);
            }

            // The event is tagged with the tapped item's own screen name rather than the current
            // adapter's.
            this.analyticsService.SendButtonEvent(ButtonName.Pin, item.Model.ScreenName);

            ((OnTheRoadActivity)this.Activity).ShowBottomSheet(new List<GeoPointViewModel>
            {
                item.Model
            });

            return true;
        }

        /// <summary>
        /// Linten for map click.
        /// </summary>
        /// <param name="point"></param>
        public void OnMapClick(LatLng point)
        {
            // A tap on empty map clears the marker selection and closes the bottom sheet.
            this.renderer.DeselectMarker();
            ((OnTheRoadActivity)this.Activity).HideBottomSheet();
        }      

        /// <summary>
        /// Called when camera is idled.
        /// </summary>
        public void OnCameraIdle()
        {
            // The cluster manager may not exist yet when this is called from
            // OnNavigationItemSelected before the map is ready.
            this.clusterManager?.OnCameraIdle();
            bool canShowParking = this.CanShowParking();
            // Exactly one of the two views is visible: the reload button when the area may be
            // loaded, the too-far hint otherwise.
            this.reloadButton.Visibility = canShowParking ? ViewStates.Visible : ViewStates.Gone;
            this.tooBigArea.Visibility = canShowParking ? ViewStates.Gone : ViewStates.Visible;
        }
        
        /// <summary>
        /// Checks if parking marker can be shown.
        /// </summary>
        /// <returns></returns>
        protected bool CanShowParking()
        {
            // Before OnMapReady the map is null, so the region is null and the method returns
            // false.
            var visibleRegion = this.map?.Projection.VisibleRegion.LatLngBounds;

            if (visibleRegion != null)
            {
                // The maps service decides from the southwest and northeast corners whether the
                // visible area is small enough to load.
                return DependencyService.Get<IMapsService>().CanGetParkingSpaces(
                    visibleRegion.Southwest.Latitude,
                    visibleRegion.Southwest.Longitude,
                    visibleRegion.Northeast.Latitude,
                    visibleRegion.Northeast.Longitude);
            }

            return false;
        }        

        private void ReloadButtonOnClick(object o, EventArgs eventArgs)
        {
            // Reloads the current category for whatever area the camera shows now.
            this.RefreshUI();
        }        

        /// <summary>
        /// Method to deselect marker.
        /// </summary>
        public void DeselectMarker()
        {
            // Null-conditional because the renderer only exists after OnMapReady.
            this.renderer?.DeselectMarker();
        }
    }
}
