namespace SyriLio.Resources {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class OnTheRoadResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OnTheRoadResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SyriLio.Resources.OnTheRoadResources", typeof(OnTheRoadResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string emobilityDescription {
            get {
                return ResourceManager.GetString("emobilityDescription", resourceCulture);
            }
        }

        public static string emobilityButtonText {
            get {
                return ResourceManager.GetString("emobilityButtonText", resourceCulture);
            }
        }

        public static string emobilityAdvantages {
            get {
                return ResourceManager.GetString("emobilityAdvantages", resourceCulture);
            }
        }

        public static string ePowerOverview {
            get {
                return ResourceManager.GetString("ePowerOverview", resourceCulture);
            }
        }

        public static string LiveStatus {
            get {
                return ResourceManager.GetString("LiveStatus", resourceCulture);
            }
        }

        public static string FilterStuff {
            get {
                return ResourceManager.GetString("FilterStuff", resourceCulture);
            }
        }

        public static string Favourites {
            get {
                return ResourceManager.GetString("Favourites", resourceCulture);
            }
        }

        public static string TankCard {
            get {
                return ResourceManager.GetString("TankCard", resourceCulture);
            }
        }

        public static string ScanQR {
            get {
                return ResourceManager.GetString("ScanQR", resourceCulture);
            }
        }

        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }

        public static string SendFeedback {
            get {
                return ResourceManager.GetString("SendFeedback", resourceCulture);
            }
        }

        public static string HotspotLoginInfo {
            get {
                return ResourceManager.GetString("HotspotLoginInfo", resourceCulture);
            }
        }

        public static string SELLALIXServicePointPromotionText {
            get {
                return ResourceManager.GetString("SELLALIXServicePointPromotionText", resourceCulture);
            }
        }

        public static string WebOpeningAndContactButton {
            get {
                return ResourceManager.GetString("WebOpeningAndContactButton", resourceCulture);
            }
        }

        public static string FreeParkingSpaces {
            get {
                return ResourceManager.GetString("FreeParkingSpaces", resourceCulture);
            }
        }

        public static string ParkingSpaces {
            get {
                return ResourceManager.GetString("ParkingSpaces", resourceCulture);
            }
        }

        public static string ParkingHeightLimit {
            get {
                return ResourceManager.GetString("ParkingHeightLimit", resourceCulture);
            }
        }

        public static string BarItemSELLALIXLocal {
            get {
                return ResourceManager.GetString("BarItemSELLALIXLocal", resourceCulture);
            }
        }

        public static string BarItemHotspot {
            get {
                return ResourceManager.GetString("BarItemHotspot", resourceCulture);
            }
        }

        public static string BarItemElectricStations {
            get {
                return ResourceManager.GetString("BarItemElectricStations", resourceCulture);
            }
        }

        public static string BarItemGasStations {
            get {
                return ResourceManager.GetString("BarItemGasStations", resourceCulture);
            }
        }

        public static string BarItemParking {
            get {
                return ResourceManager.GetString("BarItemParking", resourceCulture);
            }
        }

        public static string StoresTitle {
            get {
                return ResourceManager.GetString("StoresTitle", resourceCulture);
            }
        }

        public static string SubHeaderHotspot {
            get {
                return ResourceManager.GetString("SubHeaderHotspot", resourceCulture);
            }
        }

        public static string SubHeaderElectricStations {
            get {
                return ResourceManager.GetString("SubHeaderElectricStations", resourceCulture);
            }
        }

        public static string SubHeaderGasStations {
            get {
                return ResourceManager.GetString("SubHeaderGasStations", resourceCulture);
            }
        }

        public static string SubHeaderParkingSpaces {
            get {
                return ResourceManager.GetString("SubHeaderParkingSpaces", resourceCulture);
            }
        }

        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }

        public static string SearchHint {
            get {
                return ResourceManager.GetString("SearchHint", resourceCulture);
            }
        }

        public static string SearchStores {
            get {
                return ResourceManager.GetString("SearchStores", resourceCulture);
            }
        }

        public static string SearchHotspot {
            get {
                return ResourceManager.GetString("SearchHotspot", resourceCulture);
            }
        }

        public static string SearchElectricStations {
            get {
                return ResourceManager.GetString("SearchElectricStations", resourceCulture);
            }
        }

        public static string SearchGasStations {
            get {
                return ResourceManager.GetString("SearchGasStations", resourceCulture);
            }
        }

        public static string SearchParkingSpaces {
            get {
                return ResourceManager.GetString("SearchParkingSpaces", resourceCulture);
            }
        }

        public static string SELLALIXServicePoint {
            get {
                return ResourceManager.GetString("SELLALIXServicePoint", resourceCulture);
            }
        }

        public static string SELLALIXPartner {
            get {
                return ResourceManager.GetString("SELLALIXPartner", resourceCulture);
            }
        }

        public static string SELLALIXHeatPlus {
            get {
                return ResourceManager.GetString("SELLALIXHeatPlus", resourceCulture);
            }
        }

        public static string ParkingGarage {
            get {
                return ResourceManager.GetString("ParkingGarage", resourceCulture);
            }
        }

        public static string ParkingLot {
            get {
                return ResourceManager.GetString("ParkingLot", resourceCulture);
            }
        }

        public static string MapPoiReload {
            get {
                return ResourceManager.GetString("MapPoiReload", resourceCulture);
            }
        }

        public static string ZoomTooFarAway {
            get {
                return ResourceManager.GetString("ZoomTooFarAway", resourceCulture);
            }
        }

        public static string LoadDidFailHeader {
            get {
                return ResourceManager.GetString("LoadDidFailHeader", resourceCulture);
            }
        }

        public static string LoadDidFailBody {
            get {
                return ResourceManager.GetString("LoadDidFailBody", resourceCulture);
            }
        }

        public static string PlaceSuggestionError {
            get {
                return ResourceManager.GetString("PlaceSuggestionError", resourceCulture);
            }
        }

        public static string PlaceSuggestionErrorDesc {
            get {
                return ResourceManager.GetString("PlaceSuggestionErrorDesc", resourceCulture);
            }
        }

        public static string Results {
            get {
                return ResourceManager.GetString("Results", resourceCulture);
            }
        }

        public static string OpenNow {
            get {
                return ResourceManager.GetString("OpenNow", resourceCulture);
            }
        }

        public static string Lit {
            get {
                return ResourceManager.GetString("Lit", resourceCulture);
            }
        }

        public static string LastUpdated {
            get {
                return ResourceManager.GetString("LastUpdated", resourceCulture);
            }
        }

        public static string Clock {
            get {
                return ResourceManager.GetString("Clock", resourceCulture);
            }
        }

        public static string openingTimeMonday {
            get {
                return ResourceManager.GetString("openingTimeMonday", resourceCulture);
            }
        }

        public static string openingTimeTuesday {
            get {
                return ResourceManager.GetString("openingTimeTuesday", resourceCulture);
            }
        }

        public static string openingTimeWednesday {
            get {
                return ResourceManager.GetString("openingTimeWednesday", resourceCulture);
            }
        }

        public static string openingTimeThursday {
            get {
                return ResourceManager.GetString("openingTimeThursday", resourceCulture);
            }
        }

        public static string openingTimeFriday {
            get {
                return ResourceManager.GetString("openingTimeFriday", resourceCulture);
            }
        }

        public static string openingTimeSaturday {
            get {
                return ResourceManager.GetString("openingTimeSaturday", resourceCulture);
            }
        }

        public static string openingTimeMondayFriday {
            get {
                return ResourceManager.GetString("openingTimeMondayFriday", resourceCulture);
            }
        }

        public static string openingTimeMondaySaturday {
            get {
                return ResourceManager.GetString("openingTimeMondaySaturday", resourceCulture);
            }
        }
    }
}
