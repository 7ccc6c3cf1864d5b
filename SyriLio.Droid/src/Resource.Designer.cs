#pragma warning disable 1591

namespace SyriLio.Droid {
	
	
	public partial class Resource {
		
		public partial class Styleable {
			
			static Styleable() {
				ActionBar = new int[] {
						2130903103,
						2130903104,
						2130903105,
						2130903166,
						2130903167,
						2130903168,
						2130903169,
						2130903170,
						2130903171,
						2130903183,
						2130903187,
						2130903188,
						2130903199,
						2130903232,
						2130903233,
						2130903237,
						2130903238,
						2130903239,
						2130903246,
						2130903252,
						2130903284,
						2130903320,
						2130903336,
						2130903340,
						2130903341,
						2130903378,
						2130903381,
						2130903425,
						2130903435};
				
				ActionBarLayout = new int[] {
						16842931};
				
				ActionMenuItemView = new int[] {
						16843071};
				
				ActionMenuView = new int[] {
						-1};
				
				ActionMode = new int[] {
						2130903103,
						2130903104,
						2130903147,
						2130903232,
						2130903381,
						2130903435};
				
				ActivityChooserView = new int[] {
						2130903202,
						2130903247};
				
				AlertDialog = new int[] {
						16842994,
						2130903124,
						2130903274,
						2130903275,
						2130903317,
						2130903362,
						2130903363};
				
				AppBarLayout = new int[] {
						16842964,
						16843919,
						16844096,
						2130903199,
						2130903203};
				
				AppBarLayoutStates = new int[] {
						2130903372,
						2130903373};
				
				AppBarLayout_Layout = new int[] {
						2130903270,
						2130903271};
				
				AppCompatImageView = new int[] {
						16843033,
						2130903369,
						2130903423,
						2130903424};
				
				AppCompatSeekBar = new int[] {
						16843074,
						2130903420,
						2130903421,
						2130903422};
				
				AppCompatTextHelper = new int[] {
						16842804,
						16843117,
						16843118,
						16843119,
						16843120,
						16843666,
						16843667};
				
				AppCompatTextView = new int[] {
						16842804,
						2130903098,
						2130903099,
						2130903100,
						2130903101,
						2130903102,
						2130903219,
						2130903403};
				
				AppCompatTheme = new int[] {
						16842839,
						16842926,
						2130903041,
						2130903042,
						2130903043,
						2130903044,
						2130903045,
						2130903046,
						2130903047,
						2130903048,
						2130903049,
						2130903050,
						2130903051,
						2130903052,
						2130903053,
						2130903055,
						2130903056,
						2130903057,
						2130903058,
						2130903059,
						2130903060,
						2130903061,
						2130903062,
						2130903063,
						2130903064,
						2130903065,
						2130903066,
						2130903067,
						2130903068,
						2130903069,
						2130903070,
						2130903071,
						2130903074,
						2130903087,
						2130903088,
						2130903089,
						2130903090,
						2130903097,
						2130903115,
						2130903118,
						2130903119,
						2130903120,
						2130903121,
						2130903122,
						2130903126,
						2130903127,
						2130903143,
						2130903144,
						2130903153,
						2130903154,
						2130903155,
						2130903156,
						2130903157,
						2130903158,
						2130903159,
						2130903160,
						2130903161,
						2130903163,
						2130903178,
						2130903185,
						2130903186,
						2130903189,
						2130903191,
						2130903194,
						2130903195,
						2130903196,
						2130903197,
						2130903198,
						2130903237,
						2130903245,
						2130903272,
						2130903273,
						2130903276,
						2130903277,
						2130903278,
						2130903279,
						2130903280,
						2130903281,
						2130903282,
						2130903327,
						2130903328,
						2130903329,
						2130903335,
						2130903337,
						2130903344,
						2130903345,
						2130903346,
						2130903347,
						2130903355,
						2130903356,
						2130903357,
						2130903358,
						2130903366,
						2130903367,
						2130903385,
						2130903404,
						2130903405,
						2130903406,
						2130903407,
						2130903408,
						2130903409,
						2130903410,
						2130903411,
						2130903412,
						2130903414,
						2130903437,
						2130903438,
						2130903439,
						2130903440,
						2130903455,
						2130903456,
						2130903457,
						2130903458,
						2130903459,
						2130903460,
						2130903461,
						2130903462,
						2130903463,
						2130903464};
				
				BottomNavigationView = new int[] {
						2130903199,
						2130903250,
						2130903251,
						2130903254,
						2130903316};
				
				BottomSheetBehavior_Layout = new int[] {
						2130903110,
						2130903112,
						2130903113};
				
				ButtonBarLayout = new int[] {
						2130903091};
				
				CardView = new int[] {
						16843071,
						16843072,
						2130903137,
						2130903138,
						2130903139,
						2130903140,
						2130903141,
						2130903142,
						2130903172,
						2130903173,
						2130903174,
						2130903175,
						2130903176};
				
				CollapsingToolbarLayout = new int[] {
						2130903150,
						2130903151,
						2130903177,
						2130903204,
						2130903205,
						2130903206,
						2130903207,
						2130903208,
						2130903209,
						2130903210,
						2130903351,
						2130903352,
						2130903375,
						2130903425,
						2130903426,
						2130903436};
				
				CollapsingToolbarLayout_Layout = new int[] {
						2130903265,
						2130903266};
				
				ColorStateListItem = new int[] {
						16843173,
						16843551,
						2130903092};
				
				CompoundButton = new int[] {
						16843015,
						2130903128,
						2130903129};
				
				CoordinatorLayout = new int[] {
						2130903255,
						2130903374};
				
				CoordinatorLayout_Layout = new int[] {
						16842931,
						2130903262,
						2130903263,
						2130903264,
						2130903267,
						2130903268,
						2130903269};
				
				DesignTheme = new int[] {
						2130903116,
						2130903117,
						2130903413};
				
				DrawerArrowToggle = new int[] {
						2130903095,
						2130903096,
						2130903108,
						2130903152,
						2130903192,
						2130903229,
						2130903365,
						2130903416};
				
				FloatingActionButton = new int[] {
						2130903106,
						2130903107,
						2130903114,
						2130903199,
						2130903212,
						2130903339,
						2130903349,
						2130903452};
				
				FloatingActionButton_Behavior_Layout = new int[] {
						2130903109};
				
				FontFamily = new int[] {
						2130903220,
						2130903221,
						2130903222,
						2130903223,
						2130903224,
						2130903225};
				
				FontFamilyFont = new int[] {
						16844082,
						16844083,
						16844095,
						2130903218,
						2130903226,
						2130903227};
				
				ForegroundLinearLayout = new int[] {
						16843017,
						16843264,
						2130903228};
				
				LinearLayoutCompat = new int[] {
						16842927,
						16842948,
						16843046,
						16843047,
						16843048,
						2130903188,
						2130903190,
						2130903302,
						2130903360};
				
				LinearLayoutCompat_Layout = new int[] {
						16842931,
						16842996,
						16842997,
						16843137};
				
				ListPopupWindow = new int[] {
						16843436,
						16843437};
				
				LoadingImageView = new int[] {
						2130903145,
						2130903243,
						2130903244};
				
				LottieAnimationView = new int[] {
						2130903286,
						2130903287,
						2130903288,
						2130903289,
						2130903290,
						2130903291,
						2130903292,
						2130903293,
						2130903294,
						2130903295,
						2130903296,
						2130903297,
						2130903298};
				
				MapAttrs = new int[] {
						2130903094,
						2130903130,
						2130903131,
						2130903132,
						2130903133,
						2130903134,
						2130903135,
						2130903136,
						2130903256,
						2130903257,
						2130903258,
						2130903259,
						2130903283,
						2130903299,
						2130903445,
						2130903446,
						2130903447,
						2130903448,
						2130903449,
						2130903450,
						2130903451,
						2130903453,
						2130903465};
				
				MediaRouteButton = new int[] {
						16843071,
						16843072,
						2130903211,
						2130903305};
				
				MenuGroup = new int[] {
						16842766,
						16842960,
						16843156,
						16843230,
						16843231,
						16843232};
				
				MenuItem = new int[] {
						16842754,
						16842766,
						16842960,
						16843014,
						16843156,
						16843230,
						16843231,
						16843233,
						16843234,
						16843235,
						16843236,
						16843237,
						16843375,
						2130903054,
						2130903072,
						2130903073,
						2130903093,
						2130903165,
						2130903240,
						2130903241,
						2130903321,
						2130903359,
						2130903441};
				
				MenuView = new int[] {
						16842926,
						16843052,
						16843053,
						16843054,
						16843055,
						16843056,
						16843057,
						2130903338,
						2130903376};
				
				NavigationView = new int[] {
						16842964,
						16842973,
						16843039,
						2130903199,
						2130903231,
						2130903250,
						2130903251,
						2130903253,
						2130903254,
						2130903316};
				
				PopupWindow = new int[] {
						16843126,
						16843465,
						2130903322};
				
				PopupWindowBackgroundState = new int[] {
						2130903371};
				
				ProgressWheel = new int[] {
						2130903075,
						2130903076,
						2130903077,
						2130903078,
						2130903079,
						2130903080,
						2130903081,
						2130903082,
						2130903083,
						2130903084,
						2130903085,
						2130903086};
				
				RecycleListView = new int[] {
						2130903323,
						2130903326};
				
				RecyclerView = new int[] {
						16842948,
						16842993,
						2130903213,
						2130903214,
						2130903215,
						2130903216,
						2130903217,
						2130903261,
						2130903348,
						2130903364,
						2130903370};
				
				ScrimInsetsFrameLayout = new int[] {
						2130903248};
				
				ScrollingViewBehavior_Layout = new int[] {
						2130903111};
				
				SearchView = new int[] {
						16842970,
						16843039,
						16843296,
						16843364,
						2130903146,
						2130903164,
						2130903184,
						2130903230,
						2130903242,
						2130903260,
						2130903342,
						2130903343,
						2130903353,
						2130903354,
						2130903377,
						2130903382,
						2130903454};
				
				SignInButton = new int[] {
						2130903125,
						2130903162,
						2130903350};
				
				SnackbarLayout = new int[] {
						16843039,
						2130903199,
						2130903300};
				
				Spinner = new int[] {
						16842930,
						16843126,
						16843131,
						16843362,
						2130903336};
				
				SwitchCompat = new int[] {
						16843044,
						16843045,
						16843074,
						2130903361,
						2130903368,
						2130903383,
						2130903384,
						2130903386,
						2130903417,
						2130903418,
						2130903419,
						2130903442,
						2130903443,
						2130903444};
				
				TabItem = new int[] {
						16842754,
						16842994,
						16843087};
				
				TabLayout = new int[] {
						2130903387,
						2130903388,
						2130903389,
						2130903390,
						2130903391,
						2130903392,
						2130903393,
						2130903394,
						2130903395,
						2130903396,
						2130903397,
						2130903398,
						2130903399,
						2130903400,
						2130903401,
						2130903402};
				
				TextAppearance = new int[] {
						16842901,
						16842902,
						16842903,
						16842904,
						16842906,
						16842907,
						16843105,
						16843106,
						16843107,
						16843108,
						16843692,
						2130903219,
						2130903403};
				
				TextInputLayout = new int[] {
						16842906,
						16843088,
						2130903179,
						2130903180,
						2130903181,
						2130903182,
						2130903200,
						2130903201,
						2130903234,
						2130903235,
						2130903236,
						2130903330,
						2130903331,
						2130903332,
						2130903333,
						2130903334};
				
				Toolbar = new int[] {
						16842927,
						16843072,
						2130903123,
						2130903148,
						2130903149,
						2130903166,
						2130903167,
						2130903168,
						2130903169,
						2130903170,
						2130903171,
						2130903284,
						2130903285,
						2130903301,
						2130903318,
						2130903319,
						2130903336,
						2130903378,
						2130903379,
						2130903380,
						2130903425,
						2130903427,
						2130903428,
						2130903429,
						2130903430,
						2130903431,
						2130903432,
						2130903433,
						2130903434};
				
				View = new int[] {
						16842752,
						16842970,
						2130903324,
						2130903325,
						2130903415};
				
				ViewBackgroundHelper = new int[] {
						16842964,
						2130903106,
						2130903107};
				
				ViewStubCompat = new int[] {
						16842960,
						16842994,
						16842995};
				
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f120000
			public const int provider_paths = 2131886080;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
	}
	
	// The resources of the app (Resources/ beside the project): ids in aapt's form, 0x7f<type><entry>.
	public partial class Resource {
		
		public partial class Animation {
			public const int activity_slide_center_to_left = 0x7f010000;
			public const int activity_slide_left_to_center = 0x7f010001;
			public const int card_animator_slide_out_top = 0x7f010002;
			public const int card_animator_slide_up_fast = 0x7f010003;
			public const int nothing = 0x7f010004;
		}
		
		public partial class Attribute {
			public const int runtimeTheme = 0x7f0301a0;
		}
		
		public partial class Boolean {
			public const int isTablet = 0x7f040000;
		}
		
		public partial class Color {
			public const int sellalix_grey = 0x7f050000;
		}
		
		public partial class Drawable {
			public const int bulb_off = 0x7f070000;
			public const int ic_access_time_light_grey_36dp = 0x7f070001;
			public const int ic_car_light_grey_36dp = 0x7f070002;
			public const int ic_contact_phone_light_grey_36dp = 0x7f070003;
			public const int ic_description_light_grey_36dp = 0x7f070004;
			public const int ic_euro_light_grey_36dp = 0x7f070005;
			public const int ic_search = 0x7f070006;
			public const int ic_set_height_gray_light_36dp = 0x7f070007;
			public const int parcopedia_icon = 0x7f070008;
			public const int pin_bbz = 0x7f070009;
			public const int pin_bbz_active = 0x7f07000a;
			public const int pin_ec = 0x7f07000b;
			public const int pin_ec_active = 0x7f07000c;
			public const int pin_heatplus = 0x7f07000d;
			public const int pin_heatplus_active = 0x7f07000e;
			public const int pin_hotspot = 0x7f07000f;
			public const int pin_hotspot_active = 0x7f070010;
			public const int pin_parkgarage = 0x7f070011;
			public const int pin_parkgarage_active = 0x7f070012;
			public const int pin_parkspace = 0x7f070013;
			public const int pin_parkspace_active = 0x7f070014;
			public const int pin_petrol = 0x7f070015;
			public const int pin_petrol_active = 0x7f070016;
			public const int pin_sellalix = 0x7f070017;
			public const int pin_sellalix_active = 0x7f070018;
			public const int SELLALIX_GO_MAP_24px_E_charging = 0x7f070019;
			public const int SELLALIX_GO_MAP_24px_Hotspot = 0x7f07001a;
			public const int SELLALIX_GO_MAP_24px_navi = 0x7f07001b;
			public const int SELLALIX_GO_MAP_24px_parkinggarage = 0x7f07001c;
			public const int SELLALIX_GO_MAP_24px_parkinglot = 0x7f07001d;
			public const int SELLALIX_GO_MAP_24px_petrolstation = 0x7f07001e;
		}
		
		public partial class Id {
			public const int alertBody = 0x7f080000;
			public const int alertHeader = 0x7f080001;
			public const int alertOk = 0x7f080002;
			public const int applyButton = 0x7f080003;
			public const int applyButton2 = 0x7f080004;
			public const int base_fragment_error = 0x7f080005;
			public const int base_fragment_loading_progress = 0x7f080006;
			public const int bottom_sheet = 0x7f080007;
			public const int bottombar = 0x7f080008;
			public const int bottombarContainer = 0x7f080009;
			public const int bottomSheetDescription = 0x7f08000a;
			public const int bottomSheetDetailIcon = 0x7f08000b;
			public const int bottomSheetDetailText1 = 0x7f08000c;
			public const int bottomSheetDetailText2 = 0x7f08000d;
			public const int bottomSheetHeader = 0x7f08000e;
			public const int bottomSheetIcon = 0x7f08000f;
			public const int bottomSheetMultipleHeader = 0x7f080010;
			public const int bottomSheetResultCount = 0x7f080011;
			public const int bottomSheetSingleHeader = 0x7f080012;
			public const int bottomSheetStartNavigatorIcon = 0x7f080013;
			public const int bsbWrapper = 0x7f080014;
			public const int button_left = 0x7f080015;
			public const int button_right = 0x7f080016;
			public const int details_sheet_list = 0x7f080017;
			public const int energy = 0x7f080018;
			public const int errorDescription = 0x7f080019;
			public const int errorHeader = 0x7f08001a;
			public const int errorService = 0x7f08001b;
			public const int ExtraFragment = 0x7f08001c;
			public const int fragment_container = 0x7f08001d;
			public const int gasstation = 0x7f08001e;
			public const int heatPlusCheckbox = 0x7f08001f;
			public const int heatText = 0x7f080020;
			public const int heatView = 0x7f080021;
			public const int hotspot = 0x7f080022;
			public const int ImageView = 0x7f080023;
			public const int mapview = 0x7f080024;
			public const int parkinggarageCheckbox = 0x7f080025;
			public const int parkinggarageText = 0x7f080026;
			public const int parkinggarageView = 0x7f080027;
			public const int parkinglotCheckbox = 0x7f080028;
			public const int parkinglotText = 0x7f080029;
			public const int parkinglotView = 0x7f08002a;
			public const int partnerCheckbox = 0x7f08002b;
			public const int partnerText = 0x7f08002c;
			public const int partnerView = 0x7f08002d;
			public const int progress = 0x7f08002e;
			public const int reload = 0x7f08002f;
			public const int Root = 0x7f080030;
			public const int SearchText = 0x7f080031;
			public const int SearchTextLayout = 0x7f080032;
			public const int SearchTextMask = 0x7f080033;
			public const int servicePointCheckbox = 0x7f080034;
			public const int servicePointText = 0x7f080035;
			public const int servicePointView = 0x7f080036;
			public const int stores = 0x7f080037;
			public const int title = 0x7f080038;
			public const int tooBigArea = 0x7f080039;
			public const int toolbar = 0x7f08003a;
			public const int parking = 0x7f08003b;
		}
		
		public partial class Layout {
			public const int activity_card = 0x7f0b0000;
			public const int activity_on_the_road = 0x7f0b0001;
			public const int activity_on_the_road_details_sheet = 0x7f0b0002;
			public const int alert_sheet = 0x7f0b0003;
			public const int base_fragment = 0x7f0b0004;
			public const int details_sheet = 0x7f0b0005;
			public const int details_sheet_poi_item = 0x7f0b0006;
			public const int DetailsItemLiveAvailability = 0x7f0b0007;
			public const int DetailsItemMultilineLabel = 0x7f0b0008;
			public const int DetailsItemSingleLine = 0x7f0b0009;
			public const int DetailsItemSingleLineButton = 0x7f0b000a;
			public const int DetailsItemSingleLineButtonMulti = 0x7f0b000b;
			public const int DetailsItemSingleLineCentered = 0x7f0b000c;
			public const int DetailsItemTable = 0x7f0b000d;
			public const int DetailsSheetLogo = 0x7f0b000e;
			public const int FilterSheet = 0x7f0b000f;
			public const int OnTheRoadFragment = 0x7f0b0010;
			public const int ParkingExtraSearchFilter = 0x7f0b0011;
			public const int StoreExtraSearchFilter = 0x7f0b0012;
		}
		
		public partial class Menu {
			public const int navigation_menu_bottombar = 0x7f0c0000;
		}
		
		public partial class Styleable {
			
			public static int[] ActionBar, ActionBarLayout, ActionMenuItemView, ActionMenuView, ActionMode, ActivityChooserView, AlertDialog, AppBarLayout,
				AppBarLayoutStates, AppBarLayout_Layout, AppCompatImageView, AppCompatSeekBar, AppCompatTextHelper, AppCompatTextView, AppCompatTheme, BottomNavigationView,
				BottomSheetBehavior_Layout, ButtonBarLayout, CardView, CollapsingToolbarLayout, CollapsingToolbarLayout_Layout, ColorStateListItem, CompoundButton, CoordinatorLayout,
				CoordinatorLayout_Layout, DesignTheme, DrawerArrowToggle, FloatingActionButton, FloatingActionButton_Behavior_Layout, FontFamily, FontFamilyFont, ForegroundLinearLayout,
				LinearLayoutCompat, LinearLayoutCompat_Layout, ListPopupWindow, LoadingImageView, LottieAnimationView, MapAttrs, MediaRouteButton, MenuGroup,
				MenuItem, MenuView, NavigationView, PopupWindow, PopupWindowBackgroundState, ProgressWheel, RecycleListView, RecyclerView,
				ScrimInsetsFrameLayout, ScrollingViewBehavior_Layout, SearchView, SignInButton, SnackbarLayout, Spinner, SwitchCompat, TabItem,
				TabLayout, TextAppearance, TextInputLayout, Toolbar, View, ViewBackgroundHelper, ViewStubCompat;
		}
	}
}
#pragma warning restore 1591
