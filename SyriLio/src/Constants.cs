using System;

namespace SyriLio
{
    /// <summary>
    /// URLs and ids of the services the app talks to. The environment variable SYRILIO_SERVER, when
    /// set (for example http://127.0.0.1:5080), points every server address at that one host;
    /// otherwise the production host names are used.
    /// </summary>
    public static class Constants
    {
        private static readonly string Server = Environment.GetEnvironmentVariable("SYRILIO_SERVER")?.TrimEnd('/');

        private static string At(string productionHost, string path)
        {
            return (Server ?? productionHost) + path;
        }

        // Sign-in (OAuth2); each authenticator service appends its realm, e.g. AUTH_URL + "tk/protocol/openid-connect/token".
        public static readonly string AUTH_URL = At("https://login.sellalix.de", "/auth/realms/");
        public static readonly Uri OAUTH_REDIRECT_URL = new Uri("https://app.sellalix.de/oauth2redirect");
        public const string OAUTH_SCOPE = "openid offline_access";

        // Pages opened from the links menu
        public static readonly string CONTACT_URL = At("https://www.sellalix.de", "/kontakt");
        public static readonly string OFFERS_URL = At("https://www.sellalix.de", "/angebote");
        public static readonly string IMPRINT_URL = At("https://www.sellalix.de", "/impressum");
        public static readonly string PRIVACY_PROTECTION_URL = At("https://www.sellalix.de", "/datenschutz");

        // Customer portals
        public static readonly string DASHBOARD_URL = At("https://kundenportal.sellalix.de", "/dashboard");
        public static readonly string ENERGY_URL = At("https://kundenportal.sellalix.de", "/energie");
        public static readonly string ENERGY_LOGOUT_URL = At("https://kundenportal.sellalix.de", "/energie/logout");
        public static readonly string TK_URL = At("https://kundenportal.sellalix.de", "/tk");
        public static readonly string MOFU_URL = At("https://kundenportal.sellalix.de", "/mofu");

        // CDP REST service
        public static readonly string CDPService_URL = At("https://cdp.sellalix.de", "/cdp/api/v1/");
        public const string CDPService_TOKEN = "CDP_TOKEN_PLACEHOLDER";
        public const string CDPService_Hotspots = "hotspots";
        public const string CDPService_Stores = "stores";
        public const string CDPService_Stores_LastUpdate = "stores/lastupdate";
        public const string CDPService_Gasstations = "gasstations";
        public const string CDPService_Gasstations_LastUpdate = "gasstations/lastupdate";
        public const string CDPService_Reseller = "reseller";
        public const string CDPService_Reseller_LastUpdate = "reseller/lastupdate";
        public static readonly string ChargePoints_URL = At("https://cdp.sellalix.de", "/emobility/api/v1/chargepoints");

        // Parkopedia
        public static readonly string Parkingspaces_BaseURL = At("https://api.parkopedia.com", "");
        public const string Parkingspaces_Path = "/api/";
        public const string Parkingspaces_CID = "PARKOPEDIA_CID_PLACEHOLDER";
        public const string Parkingspaces_ApiVer = "30";
        public const string ParkopediaUrl = "https://www.parkopedia.de";

        // The e-mobility app that charge points offer to start
        public const string SELLALIX_MOBILITY_APP_ID = "1234567890";
        public const string SELLALIX_MOBILITY_APP_PACKAGE = "de.sellalix.mobility";
    }
}
