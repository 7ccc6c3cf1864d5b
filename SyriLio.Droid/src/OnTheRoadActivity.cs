/*
 * Hosts the map screen: a toolbar, a map fragment, a bottom navigation bar of place categories and
 * a hideable bottom sheet that shows details of selected points. OnCreate builds these in order
 * and reuses the map fragment found by its tag after recreation. The map fragment is also the
 * navigation listener, so tab selections go to it. ShowBottomSheet hides the bar, hands the models
 * to the details sheet and collapses the sheet into view. Every move to the hidden state, by back
 * press, HideBottomSheet or a swipe, reaches OnBottomSheetDismiss through the Listener callback,
 * which deselects the marker and shows the bar again.
 */
namespace SyriLio.Droid
{
    using Android.Content;
    using Android.Content.PM;
    using Android.OS;
    using Android.App;
    using Android.Widget;
    using Android.Support.V7.App;
    using Android.Support.V7.Widget;
    using Android.Support.Design.Widget;
    using Android.Util;
    using Android.Content.Res;
    using Android.Graphics;
    using Android.Views;
    using Android.Runtime;
    using Xamarin.Forms.Platform.Android;

    using SyriLio.Core;
    using SyriLio.Resources;
    using SyriLio.Services;
    using System.Collections.Generic;
	using SyriLio.Services.MapsService.Model;

    using Toolbar = Android.Support.V7.Widget.Toolbar;

    [Activity]
	public class OnTheRoadActivity : AppCompatActivity, IBottomSheetDismissListener
    {
        /// <summary>
        /// Intent extra key for the tab to open. OnCreate copies it into the map fragment's
        /// arguments under the same key.
        /// </summary>
        public static readonly string TAB_DEEPLINK = "tab_deeplink";

        DetailsSheet detailsSheet;

	    protected Toolbar toolbar;

        private BottomSheetBehavior behavior;

		protected BottomNavigationView bottombar;
		protected View bottombarContainer;
        protected BottomNavigationView.IOnNavigationItemSelectedListener bottombarListener;

        public ScreenName ScreenName { get { return ScreenName.Maps;}}

	    /// <summary>
	    /// With clearStack the flags ClearTask and NewTask start this activity as the only one in a
	    /// fresh task.
	    /// </summary>
	    public static Intent NewIntent(Context context, int deeplinkToTab, bool clearStack = false)
        {
            var intent = new Intent(context, typeof(OnTheRoadActivity));
            intent.PutExtra(TAB_DEEPLINK, deeplinkToTab);
            if(clearStack)
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Fixed before the layout is set. Phones are locked to portrait and tablets to
            // landscape, each following the sensor between the two directions of that orientation.
            this.RequestedOrientation = (!this.IsTablet) ? ScreenOrientation.SensorPortrait : ScreenOrientation.SensorLandscape;

            // Called ahead of base.OnCreate and SetContentView, which is the point by which an
            // activity's theme is normally fixed.
            ThemeUtil.EnsureRuntimeTheme (this);
			base.OnCreate (savedInstanceState);
            this.SetContentView(Resource.Layout.activity_on_the_road);
            // AdjustPan moves the window instead of resizing it when the keyboard opens, so the
            // map and the sheet keep their size.
            this.Window.SetSoftInputMode(SoftInput.AdjustPan);

            this.toolbar = this.FindViewById<Toolbar>(Resource.Id.toolbar);
            this.SetSupportActionBar(toolbar);

            SupportActionBar.SetDisplayShowTitleEnabled(false);
            
            this.toolbar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.SetDisplayShowHomeEnabled(true);
	        // After a configuration change the FragmentManager restores the fragment tagged
	        // "content". A new fragment is made only when none is found, which avoids stacking a
	        // second map. The deeplink tab is applied only to a newly created fragment.
	        var fragment = this.FragmentManager.FindFragmentByTag<OnTheRoadFragment>("content");
             if (fragment == null)
             {
                 fragment = new OnTheRoadFragment();
                 if(this.Intent.HasExtra(TAB_DEEPLINK))
                 {
                     var args = new Android.OS.Bundle(1);
                     args.PutInt(TAB_DEEPLINK, this.Intent.GetIntExtra(TAB_DEEPLINK, 0));
                     fragment.Arguments = args;
                 }
                 this.FragmentManager.BeginTransaction()
                    .Replace(Resource.Id.fragment_container, fragment, "content")
                    .Commit();
             }

			this.bottombar = this.FindViewById<BottomNavigationView>(Resource.Id.bottombar);
			this.bottombarContainer = this.FindViewById(Resource.Id.bottombarContainer);
			this.bottombarContainer.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
            this.bottombar.SetBackgroundColor(Colors.HeaderBarBackground.ToAndroid());
			// Titles come from localized resources and are matched to menu items by id after
			// inflation. Every id must exist in navigation_menu_bottombar, because FindItem's
			// result is used without a null check.
			var menuLabels = new List< IdStringPair>()
            {
                new IdStringPair(Resource.Id.stores, OnTheRoadResources.BarItemSELLALIXLocal),
                new IdStringPair(Resource.Id.hotspot, OnTheRoadResources.BarItemHotspot),
                new IdStringPair(Resource.Id.energy, OnTheRoadResources.BarItemElectricStations),
                new IdStringPair(Resource.Id.gasstation, OnTheRoadResources.BarItemGasStations),
                new IdStringPair(Resource.Id.parking, OnTheRoadResources.BarItemParking),
            };
			// Passes the map fragment as the navigation listener, so the fragment handles all tab
			// selections.
			UseBottombar(Resource.Menu.navigation_menu_bottombar,fragment, menuLabels);

            var details = this.LayoutInflater.Inflate(Resource.Layout.activity_on_the_road_details_sheet,null,false);
            this.FindViewById<RelativeLayout>(Resource.Id.bsbWrapper).AddView(details,
                new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

            var bottomsheetContainer =  this.FindViewById<FrameLayout>(Resource.Id.bottom_sheet);
	        behavior = BottomSheetBehavior.From(bottomsheetContainer);

	        // 230 dp converted to pixels by the screen density; at a density of 2.0 this gives a
	        // peek height of 460 px.
	        behavior.PeekHeight = (int)  TypedValue.ApplyDimension(ComplexUnitType.Dip,
                                                                230, Resources.DisplayMetrics);
	        // Hideable must be true for StateHidden to be allowed. The sheet starts hidden until
	        // ShowBottomSheet collapses it into view.
	        behavior.Hideable = true;
		    behavior.State = BottomSheetBehavior.StateHidden;

	        behavior.SetBottomSheetCallback(new Listener(this));

	        detailsSheet = this.FragmentManager.FindFragmentByTag<DetailsSheet>("details");
            if (detailsSheet == null)
            {
    	        detailsSheet = new DetailsSheet();

                this.FragmentManager.BeginTransaction()
                .Replace(Resource.Id.bottom_sheet,detailsSheet)
                .Commit();
            }
            
        }

        void OnOutsideTouch(object sender, System.EventArgs eventArgs)
        {
            if (this.behavior.State != BottomSheetBehavior.StateHidden)
                this.behavior.State = BottomSheetBehavior.StateHidden;
        }

	    /// <summary>
	    /// Called by Listener whenever the sheet reaches StateHidden. It finds the map fragment by
	    /// container id, clears its marker if the fragment is present, then shows the bar that
	    /// ShowBottomSheet hid.
	    /// </summary>
	    public void OnBottomSheetDismiss()
	    {
		    var mapFragment = this.FragmentManager.FindFragmentById<OnTheRoadFragment>(Resource.Id.fragment_container);
		    mapFragment?.DeselectMarker();
			
            this.bottombar.Visibility = ViewStates.Visible;
        }

		/// <summary>
		/// Back first closes an open sheet, whether collapsed or expanded. Only when the sheet is
		/// already hidden does it leave the activity. Toolbar Up also comes through here.
		/// </summary>
		public override void OnBackPressed()
	    {
		    if (this.behavior.State != BottomSheetBehavior.StateHidden)
		    {
			    this.behavior.State = BottomSheetBehavior.StateHidden;
			    return;
		    }

		    base.OnBackPressed();
	    }

		public void ShowBottomSheet(List<GeoPointViewModel> models)
		{
            // The bar is hidden while the sheet is shown. OnBottomSheetDismiss restores it.
            this.bottombar.Visibility = ViewStates.Invisible;
            // Models are set before the state changes, so the sheet opens with the new data.
            // detailsSheet is assigned in OnCreate, so this must be called after OnCreate.
            detailsSheet.Models = models;
            this.behavior.State = BottomSheetBehavior.StateCollapsed;
		}

		public void HideBottomSheet()
        {
            this.behavior.State = BottomSheetBehavior.StateHidden;
		}

        protected void UseBottombar(int menuResource, BottomNavigationView.IOnNavigationItemSelectedListener listener, List<IdStringPair> labels)
        {
            this.bottombarContainer.Visibility = ViewStates.Visible;
            // Clearing first means a repeated call replaces the items instead of adding a second
            // set.
            this.bottombar.Menu.Clear();
            this.bottombar.InflateMenu(menuResource);
            
            foreach (var pair in labels)
            {
                this.bottombar.Menu.FindItem(pair.Id).SetTitle(pair.String);
            }

            // The first matching state wins: checked items are tinted yellow and all others white.
            // The minus sign marks the unchecked state.
            var states = new int[][] {
                new [] { Android.Resource.Attribute.StateChecked },
                new [] { -Android.Resource.Attribute.StateChecked }
            };
            var colors = new int[] {
                Colors.SELLALIXYellow.ToAndroid(),
                Colors.White.ToAndroid()
            };
            var stateColors = new ColorStateList(states, colors);
            this.bottombar.ItemIconTintList = stateColors;
            this.bottombar.ItemTextColor = stateColors;
            // Overrides the background colour that OnCreate set on the bar, since this method runs
            // afterwards. The colour is black with alpha 0x0B, which is 11 out of 255, about 4
            // percent.
            this.bottombar.SetBackgroundColor(new Color(0,0,0,0x0B));
            this.bottombarListener = listener;
            this.bottombar.SetOnNavigationItemSelectedListener(listener);
        }

	    public override bool OnSupportNavigateUp()
	    {
		    this.OnBackPressed();
		    return true;
	    }

		/// <summary>
		/// SetChecked only updates the checked state, so the listener is called explicitly. A
		/// programmatic selection therefore loads the same content as a tap. An id with no matching
		/// item does nothing.
		/// </summary>
		public void SelectBottombarItem(int itemId)
        {
            var menu = this.bottombar.Menu;
            
            if(menu != null)
            for(var i = 0; i < menu.Size(); i++)
                {
                    var item = menu.GetItem(i);
                    if (item.ItemId == itemId)
                    {
                        item.SetChecked(true);
                        this.bottombarListener?.OnNavigationItemSelected(item);
                    }
                }
        }

	    /// <summary>
	    /// Reads the isTablet boolean resource. OnCreate uses it to choose the orientation.
	    /// </summary>
	    public bool IsTablet { get { return Resources.GetBoolean(Resource.Boolean.isTablet);  } }

	    /// <summary>
	    /// Keeps a reference to the activity and passes only the change to the hidden state on to
	    /// it. Slide progress is ignored.
	    /// </summary>
	    public class Listener : BottomSheetBehavior.BottomSheetCallback
	    {
		    OnTheRoadActivity activity;
		    public Listener(OnTheRoadActivity activity)
		    {
			    this.activity = activity;
		    }

            public override void OnSlide(View bottomSheet, float slideOffset)
            {
            }

            public override void OnStateChanged(View bottomSheet, int newState)
            {
                // Collapsed, expanded, dragging and settling states are ignored. Hidden triggers
                // the dismiss whether the sheet was hidden by code or by a swipe.
                if (newState == BottomSheetBehavior.StateHidden)
                {
                    this.activity.OnBottomSheetDismiss();
                }   
            }
        }

    }
}
