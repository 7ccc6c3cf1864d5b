/*
 * Supplies the sign-in settings for realm "mofu" by overriding members of AuthenticatorService.
 * The assembly attribute registers the class with the Xamarin.Forms DependencyService.
 */
using System;
using SyriLio.Services.AuthService;
using Xamarin.Forms;

[assembly: Dependency(typeof(MofuAuthenticatorService))]
namespace SyriLio.Services.AuthService
{
    /// <summary>
    /// Sign-in to the mobile (Mofu) portal (realm "mofu" of the sign-in service).
    /// </summary>
    public class MofuAuthenticatorService : AuthenticatorService
    {
        /// <summary>
        /// AccountIdentifier, ClientId, ClientSecret and the realm path are the only values that
        /// differ from the E and TK classes.
        /// </summary>
        protected override string AccountIdentifier => "SyriLio.Mofu";

        protected override string ClientId => "syrilio-mofu";

        protected override string ClientSecret => "MOFU_CLIENT_SECRET_PLACEHOLDER";

        protected override Uri AuthorizeUrl => new Uri(Constants.AUTH_URL + "mofu/protocol/openid-connect/auth");

        protected override Uri AccessTokenUrl => new Uri(Constants.AUTH_URL + "mofu/protocol/openid-connect/token");

        protected override Uri LogoutUrl => new Uri(Constants.AUTH_URL + "mofu/protocol/openid-connect/logout");
    }
}
