/*
 * Supplies the sign-in settings for realm "e" by overriding members of AuthenticatorService. The
 * assembly attribute registers the class with the Xamarin.Forms DependencyService.
 */
using System;
using SyriLio.Services.AuthService;
using Xamarin.Forms;

[assembly: Dependency(typeof(EAuthenticatorService))]
namespace SyriLio.Services.AuthService
{
    /// <summary>
    /// Sign-in to the energy (E) portal (realm "e" of the sign-in service).
    /// </summary>
    public class EAuthenticatorService : AuthenticatorService
    {
        protected override string AccountIdentifier => "SyriLio.E";

        protected override string ClientId => "syrilio-e";

        protected override string ClientSecret => "E_CLIENT_SECRET_PLACEHOLDER";

        /// <summary>
        /// Each read builds a new Uri by joining plain strings, so Constants.AUTH_URL needs its
        /// trailing slash for "e/" to start its own path segment.
        /// </summary>
        protected override Uri AuthorizeUrl => new Uri(Constants.AUTH_URL + "e/protocol/openid-connect/auth");

        protected override Uri AccessTokenUrl => new Uri(Constants.AUTH_URL + "e/protocol/openid-connect/token");

        protected override Uri LogoutUrl => new Uri(Constants.AUTH_URL + "e/protocol/openid-connect/logout");
    }
}
