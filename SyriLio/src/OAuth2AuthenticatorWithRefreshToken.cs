/*
 * Adds a refresh_token grant to Xamarin.Auth's OAuth2Authenticator. The constructor hands every
 * setting to the base class unchanged. RequestRefreshAccessTokenAsync reuses the base token
 * request and account-property handling, so a refresh ends the same way as a login: Completed
 * fires with an account built from the new token response. AuthenticatorService builds one
 * instance per login and per refresh and listens to that event.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;

namespace SyriLio
{
    /// <summary>
    /// First and foremost a minimal extension of Xamarin.Auth's <c>OAuth2Authenticator</c> to be also able to
    /// request a new AccessToken by using a refresh token, by calling <see cref="RequestRefreshAccessTokenAsync(string)"/>.
    /// 
    /// OAuth services do not always provide this additional step, also it's implementation already somewhat masked by
    /// a wrapper; we wanted to keep this implementation minimal and explicit.
    /// </summary>
    public class OAuth2AuthenticatorWithRefreshToken : OAuth2Authenticator
    {
        /// <summary>
        /// Initializes a new OAuth2 authenticator with the specified client, scope, authorize url, redirect url, and access token url.
        /// This constructor sets the <see cref="Authenticator.IsUsingNativeUI"/> property to false.
        /// </summary>
        /// <param name="clientId">Client identifier, issued by the provider when you registered your app.</param>
        /// <param name="clientSecret">Client secret, issued by the provider when you registered your app.</param>
        /// <param name="scope">Space-separated list of scopes.</param>
        /// <param name="authorizeUrl">The authorize URL.</param>
        /// <param name="redirectUrl">The callback URL. This must be the redirect URL you specified when you registered your app.</param>
        /// <param name="accessTokenUrl">The access token URL (optional).</param>
        /// <param name="getUsernameAsync">A function that takes a dictionary of access token properties and returns a username.</param>
        /// <param name="isUsingNativeUI">Whether to use the native UI (<see cref="Xamarin.Auth.WebRedirectAuthenticator"/> vs <see cref="Xamarin.Auth.WebAuthenticator"/>).</param>
        public OAuth2AuthenticatorWithRefreshToken(
                string clientId, 
                string clientSecret, 
                string scope, 
                Uri authorizeUrl, 
                Uri redirectUrl, 
                Uri accessTokenUrl, 
                GetUsernameAsyncFunc getUsernameAsync, 
                bool isUsingNativeUI)
            : base(clientId, clientSecret, scope, authorizeUrl, redirectUrl, accessTokenUrl, getUsernameAsync, isUsingNativeUI)
        { }

        /// <summary>
        /// Extends on <see cref="OAuth2Authenticator.RequestAccessTokenAsync(IDictionary{string, string})"/>. 
        /// So that we're able to request another access token by supplying a valid refresh token.
        /// This method itself acts as a replacement of the complete OAuth2Authenticator process, where 
        /// by default the first access token is requested by FetchAccessTokenAsync method.
        /// </summary>
        /// <param name="refreshToken"></param>
        /// <returns>
        /// The number of seconds in which the refreshed <c>access_token</c> expires (<c>expires_in</c>).
        /// </returns>
        /// <exception cref="AccountStoreException">If the account is not whitelisted.</exception>
        /// <exception cref="AuthException">Gets thrown whenever the authentication service returns something unusable.</exception>
        /// <exception cref="HttpRequestException">Gets thrown if a transport level networking issue occurs.</exception>
        public virtual async Task<int> RequestRefreshAccessTokenAsync(string refreshToken)
        {
            // Standard OAuth 2.0 refresh_token grant form: the refresh token, the client id and
            // the grant type.
            var queryValues = new Dictionary<string, string>
            {
                { "refresh_token", refreshToken },
                { "client_id", ClientId },
                { "grant_type", "refresh_token" }
            };
            // Clients without a secret send no client_secret field at all.
            if (!string.IsNullOrEmpty(ClientSecret))
            {
                queryValues["client_secret"] = ClientSecret;
            }

            // Posts the form to the access token URL and returns the parsed response fields as a
            // dictionary.
            var accountProperties = await RequestAccessTokenAsync(queryValues);

            // Hands the new token properties to the base class, which builds the account and
            // raises Completed. AuthenticatorService takes the refreshed token from that event,
            // not from this method's return value. A response without expires_in makes the parse
            // below throw KeyNotFoundException.
            OnRetrievedAccountProperties(accountProperties);

            // Since this is a refresh, we're not getting an updated username. Neither updated refresh tokens.
            return Int32.Parse(accountProperties["expires_in"]);
        }
    }
}
