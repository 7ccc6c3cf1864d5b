/*
 * Holds the fixed URL prefixes through which a web portal asks the app for native actions, and
 * decides with ShouldCancelRequest which URLs count as such requests.
 */
namespace SyriLio
{
    public static class WebActionConstants
    {
        public static readonly string GET_METER_DATA = @"https://native.de/getMeterData/";
        public static readonly string LOGIN = @"https://native.de/Login/";
        public static readonly string PDF = @"https://native.de/ShowPdf/";
        public static readonly string GET_OAUTH_TOKEN = @"https://native.de/GetOAuthToken/";
        public static readonly string EXTERNAL_WEB = @"https://native.de/OpenInBrowser/";
        public static readonly string OPEN_IN_WEBVIEW_QUERY = @"?openInWebView=true";
        public static readonly string OPEN_IN_WEBVIEW_PARAM = @"&openInWebView=true";

        /// <summary>
        /// Matching is a case-sensitive substring test anywhere in the URL, so a page URL ending in
        /// ?openInWebView=true, or one carrying the login prefix inside its query, gives true.
        /// </summary>
        public static bool ShouldCancelRequest(string url)
        {
            // &openInWebView=true für native
            return url.Contains(GET_METER_DATA) ||
                   url.Contains(PDF) ||
                   url.Contains(GET_OAUTH_TOKEN) ||
                   url.Contains(LOGIN) ||
                   url.Contains(OPEN_IN_WEBVIEW_QUERY) ||
                   url.Contains(OPEN_IN_WEBVIEW_PARAM);
        }
    }
}
