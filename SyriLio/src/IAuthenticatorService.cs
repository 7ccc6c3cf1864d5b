/*
 * Defines an OAuth2 session service. It hands out the Xamarin.Auth authenticator, handles logout,
 * token refresh and account deletion, and answers queries about the stored session: authentication
 * state, username, access token, last authentication time, expiry and whether reauthentication is
 * needed. Sign-in, logout and failure are announced through three events whose handler delegates
 * are declared here.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Auth;

namespace SyriLio
{
    public delegate void IAuthenticatorServiceAuthenticateHandler(object sender, EventArgs e);
    public delegate void IAuthenticatorServiceAuthenticationFailedHandler(object sender, AuthenticationFailedEventArgs e);
    public delegate void IAuthenticatorServiceUnauthenticateHandler(object sender, EventArgs e);

    public interface IAuthenticatorService
    {
        OAuth2Authenticator GetOAuth2Authenticator();
        Task LogoutAsync();
        Task<bool> RefreshAccessTokenAsync();
        Task DeleteCurrentAccount();

        event IAuthenticatorServiceAuthenticateHandler Authenticated;
        event IAuthenticatorServiceUnauthenticateHandler LoggedOut;
        event IAuthenticatorServiceAuthenticationFailedHandler AuthenticationFailed;

        Task<bool> IsAuthenticatedAsync();
        Task<string> GetUsernameAsync();
        Task<string> GetOAuthAccessTokenAsync();
        Task<DateTime> GetLastAuthenticationTimeAsync();
        Task<bool> NeedsReauthentication();
        Task<string> GetExpiresAsync();
        
    }
}
