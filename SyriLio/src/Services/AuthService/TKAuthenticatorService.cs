/*
 * Supplies the sign-in settings for realm "tk" by overriding members of AuthenticatorService. The
 * assembly attribute registers the class with the Xamarin.Forms DependencyService.
 */
using System;
using SyriLio.Services.AuthService;
using Xamarin.Forms;

[assembly: Dependency(typeof(TKAuthenticatorService))]
namespace SyriLio.Services.AuthService
{
    /// <summary>
    /// Sign-in to the telecom (TK) portal (realm "tk" of the sign-in service).
    /// </summary>
    public class TKAuthenticatorService : AuthenticatorService
    {
        protected override string AccountIdentifier => "SyriLio.TK";

        protected override string ClientId => "syrilio-tk";

        protected override string ClientSecret => "TK_CLIENT_SECRET_PLACEHOLDER";

        /// <summary>
        /// Each read builds a new Uri by joining plain strings, so Constants.AUTH_URL needs its
        /// trailing slash for "tk/" to start its own path segment.
        /// </summary>
        protected override Uri AuthorizeUrl => new Uri(Constants.AUTH_URL + "tk/protocol/openid-connect/auth");

        protected override Uri AccessTokenUrl => new Uri(Constants.AUTH_URL + "tk/protocol/openid-connect/token");

        protected override Uri LogoutUrl => new Uri(Constants.AUTH_URL + "tk/protocol/openid-connect/logout");
    }
}
