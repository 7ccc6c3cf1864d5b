using SyriLio.Services.AuthService;

namespace SyriLio
{
    /// <summary>
    /// The login state handed to a web portal as JSON through <c>syrilio.namespace.authenticationObject(...)</c>.
    /// </summary>
    public class RequestAccessTokenResponse
    {
        public bool isLoggedIn;
        public string accessToken;
        /// <summary>The portal in lower case, e.g. "tk".</summary>
        public string type;
        public string expires;

        public RequestAccessTokenResponse(bool isLoggedIn, string accessToken, AuthType type, string expires)
        {
            this.isLoggedIn = isLoggedIn;
            this.accessToken = accessToken;
            this.type = type.ToString().ToLowerInvariant();
            this.expires = expires;
        }
    }
}
