/*
 * Wraps a Xamarin.Auth OAuth2 flow so that subclasses only supply the client id, secret, URLs and
 * account-store key. A login builds an OAuth2AuthenticatorWithRefreshToken whose Completed handler
 * turns the relative expiry into an absolute one and stamps the login time onto the account. It
 * then saves the account to the platform AccountStore and raises Authenticated. Later reads go
 * through IsAuthenticatedAsync, which checks the stored expiry and, once it has passed, refreshes
 * through a single-call queue that builds a fresh authenticator and awaits its events. A missing
 * account property or a rejected refresh ends in LogoutAsync, which deletes the stored account and
 * raises LoggedOut.
 */
using SyriLio.Core;
using SyriLio.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Auth;
using static Xamarin.Auth.OAuth2Authenticator;

namespace SyriLio
{
    /// <summary>
    /// Service class that implements basic functionality for an OAuth authenticator.
    /// </summary>
    public abstract class AuthenticatorService : IAuthenticatorService
    {
        /// <summary>
        /// Defines for how much time a token is considered to be valid, prior it's official expiry date.
        /// </summary>
        private static readonly TimeSpan OAUTH_ACCESS_TOKEN_GRACE_TIME = new TimeSpan(0, 1, 0);

        /// <summary>
        /// Defines for how long a login is considered to be valid (Defaults to 12 hours).
        /// </summary>
        public static readonly TimeSpan REAUTHENTICATION_GRACE_PERIOD = new TimeSpan(12, 0, 0);

        /// <summary>
        /// Property key to access AccessToken values within an authenticator's account properties.
        /// </summary>
        private const string PROPERTY_ACCESS_TOKEN = "access_token";
        /// <summary>
        /// Property key to access RefreshToken values within an authenticator's account properties.
        /// </summary>
        private const string PROPERTY_REFRESH_TOKEN = "refresh_token";
        /// <summary>
        /// Property key to access the AccessToken's expiry date within an authenticator's account properties.
        /// </summary>
        private const string PROPERTY_ACCESS_TOKEN_EXPIRES_IN = "expires_in";
        /// <summary>
        /// Property key to access the AccessToken's expiry date within an authenticator's account properties.
        /// </summary>
        private const string PROPERTY_ACCESS_TOKEN_EXPIRES_AT = "expires_at";
        /// <summary>
        /// Property key to access the last authentication time of an account.
        /// </summary>
        private const string PROPERTY_LAST_AUTHENTICATION_TIME = "last_authentication_time";
        /// <summary>
        /// Key of the OpenID Connect ID token in the account properties; ExtractUsernameAsync reads
        /// the account number from its sub claim when the key is present.
        /// </summary>
        private const string PROPERTY_JWT_TOKEN = "id_token";

        /// <summary>
        /// Created once in the constructor; every read, save and delete goes through it under
        /// AccountIdentifier, and only the first account found for that key is ever used.
        /// </summary>
        private readonly AccountStore accountStore;

        // Makes sure there's only one call to RefreshAccessTokenAsync at a time.
        private readonly SingleCallFlowQueue<bool> refreshAccessTokenFlow;

        // Used to unregister an error event
        private EventHandler<AuthenticatorErrorEventArgs> errorAction;

        // Used to unregister a completed event
        private EventHandler<AuthenticatorCompletedEventArgs> completedAction;

        // The save that completedAction started last; a refresh's result waits for it.
        private Task accountSaving = Task.CompletedTask;

        /// <summary>
        /// Service key under which the account is saved, looked up and deleted; a subclass must
        /// return the same value on every call, or GetAccountAsync no longer finds the stored
        /// login.
        /// </summary>
        protected abstract string AccountIdentifier { get; }

        protected abstract string ClientId { get; }

        /// <summary>
        /// Sent with the login code exchange and, only when it is not null or empty, with every
        /// refresh request.
        /// </summary>
        protected abstract string ClientSecret { get; }

        protected abstract Uri AuthorizeUrl { get; }

        /// <summary>
        /// Endpoint used both for the login code exchange and for refresh_token grants.
        /// </summary>
        protected abstract Uri AccessTokenUrl { get; }

        /// <summary>
        /// LogoutAsync sends an authorized GET here and ignores any failure.
        /// </summary>
        protected abstract Uri LogoutUrl { get; }

        /// <summary>
        /// This event is raised if the user has successfully logged in with the authenticator.
        /// </summary>
        public event IAuthenticatorServiceAuthenticateHandler Authenticated;

        /// <summary>
        /// This event is raised once the authenticator has successfully logged out of its webservice.
        /// </summary>
        public event IAuthenticatorServiceUnauthenticateHandler LoggedOut;

        /// <summary>
        /// This event is raised if the authentication process fails. 
        /// </summary>
        public event IAuthenticatorServiceAuthenticationFailedHandler AuthenticationFailed;

        /// <summary>
        /// Method that fires the Authenticated event.
        /// </summary>
        /// <param name="e"></param>
        protected void OnAuthenticated(EventArgs e)
        {
            Authenticated?.Invoke(this, e);
        }

        /// <summary>
        /// Method that fires the LoggedOut event.
        /// </summary>
        /// <param name="e"></param>
        protected void OnLogout(EventArgs e)
        {
            LoggedOut?.Invoke(this, e);
        }

        /// <summary>
        /// Method that fires the AuthenticationFailed event.
        /// </summary>
        /// <param name="e"></param>
        protected void OnAuthenticationFailed(AuthenticationFailedEventArgs e)
        {
            AuthenticationFailed?.Invoke(this, e);
        }

        protected AuthenticatorService()
        {
            accountStore = AccountStore.Create(); 
            // Every refresh that IsAuthenticatedAsync triggers goes through this queue, which
            // wraps the public parameterless overload so that its AuthException and
            // HttpRequestException handling applies.
            refreshAccessTokenFlow = new SingleCallFlowQueue<bool>(() => RefreshAccessTokenAsync());
        }

        /// <summary>
        /// Passed to the authenticator as getUsernameAsync, so its result becomes Account.Username,
        /// which GetUsernameAsync returns later.
        /// </summary>
        private async Task<string> ExtractUsernameAsync(IDictionary<string, string> accountProperties)
        {
            // Without an ID token the username of the stored account is reused, and with no stored
            // account the result is an empty string.
            if (accountProperties.ContainsKey(PROPERTY_JWT_TOKEN))
            {
                String jwtToken = accountProperties[PROPERTY_JWT_TOKEN];

                return await Task.Run(() =>
                {
                    // Runs on the thread pool through Task.Run; a payload without a sub claim
                    // throws KeyNotFoundException out of the awaited task.
                    String payload = JWT.Decode(jwtToken);
                    // Example: a sub of "abc/12345" yields "12345"; with no slash, IndexOf returns
                    // -1, so Substring(0) keeps the whole subject.
                    String subject = JsonConvert.DeserializeObject<Dictionary<string, string>>(payload)["sub"];

                    // The JWT subject is a vendor specific id, followed by a slash, followed by the account number.
                    return subject.Substring(
                        subject.IndexOf('/') + 1); // jump over slash
                });
            }
            else
            {
                Account currentAccount = await GetAccountAsync();
                if (currentAccount != null)
                {
                    return currentAccount.Username;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Factory method that creates an instance of an OAuth authenticator.
        /// </summary>
        /// <returns>
        /// OAuth based authenticator that's configured with this service's settings.
        /// </returns>
        private OAuth2AuthenticatorWithRefreshToken SetupOAuthAuthenticator()
        {
            // isUsingNativeUI false selects the embedded web view, ClearCookiesBeforeLogin starts
            // every login without the previous session's cookies, and ShowErrors false leaves
            // error reporting to the Error event.
            OAuth2AuthenticatorWithRefreshToken authenticator = new OAuth2AuthenticatorWithRefreshToken(
                clientId: ClientId,
                clientSecret: ClientSecret,
                scope: Constants.OAUTH_SCOPE,
                authorizeUrl: AuthorizeUrl,
                redirectUrl: Constants.OAUTH_REDIRECT_URL,
                accessTokenUrl: AccessTokenUrl,
                getUsernameAsync: ExtractUsernameAsync,
                isUsingNativeUI: false)
            {
                AllowCancel = true,
                ShowErrors = false,

                ClearCookiesBeforeLogin = true,
                DoNotEscapeScope = true,
                Title = "Log In"
            };

            // Create and store eventhandler, on error we move from webview to native UI and need
            // to have a way to cancel those event handlers.
            errorAction = (object sender, AuthenticatorErrorEventArgs e) =>
            {
                // Unsubscribes on the first error, so later errors from this authenticator reach
                // no handler set up here.
                authenticator.Error -= errorAction;
            };

            // Runs after a login and also after a successful refresh, because
            // RequestRefreshAccessTokenAsync raises Completed too; in both cases the account
            // carried by the event is saved.
            completedAction = async (sender, eventArgs) =>
            {
                // A cancelled or failed login ends here, with nothing saved and no event raised.
                if (!eventArgs.IsAuthenticated)
                {
                    return;
                }

                try
                {
                    Account acc = eventArgs.Account;

                    // The initial access token gets returned with a limited expiry date (expires_in)
                    int _validForSeconds = int.Parse(acc.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_IN]);
                    // expires_in is relative, so it is fixed to an absolute time on receipt. With
                    // expires_in "3600" received at 10:00, expires_at stores the Millis() value of
                    // 11:00, which GetOAuthAccessTokenExpiryDateAsync turns back with
                    // FromMillis().
                    long expiresAtMills = DateTime.Now.AddSeconds(_validForSeconds).Millis();

                    // We're using the expires_at field to stare the current token's expiry date.
                    acc.Properties[PROPERTY_ACCESS_TOKEN_EXPIRES_AT] = expiresAtMills.ToString();

                    // SaveAccountAsync also stamps last_authentication_time, so a refresh restarts
                    // the 12-hour window that NeedsReauthentication checks.
                    accountSaving = SaveAccountAsync(acc);
                    await accountSaving;
                    // Raised only after the account is stored, so handlers can read the tokens
                    // straight away.
                    OnAuthenticated(new EventArgs());
                }
                catch (Exception)
                {
                    // In the unlikely event we're not able to read this properties
                    // immediately invalidate this user.
                    await DeleteCurrentAccount();
                    // A missing or non-numeric expires_in ends up here; subscribers see only the
                    // generic message, not the original exception.
                    Exception ex = new Exception(StringResources.ExceptionGenericError);
                    OnAuthenticationFailed(new AuthenticationFailedEventArgs(ex));
                }
            };

            // Register actions above as event handlers.
            authenticator.Error += errorAction;
            authenticator.Completed += completedAction;

            // The caller presents or drives this authenticator; this class only reacts to its
            // events.
            return authenticator;
        }

        /// <summary>
        /// Gets you an instance, properly configured OAuth2 Authenticator, so that you could start it yourself.
        /// </summary>
        /// <returns>An OAuth2Authenticator, configured with this AuthenticatorService instance's specific OAuth settings.</returns>
        public OAuth2Authenticator GetOAuth2Authenticator()
        {
            // Each call builds a new authenticator with its own handlers and overwrites the
            // errorAction and completedAction fields.
            return SetupOAuthAuthenticator();
        }

        /// <returns>
        /// <c>true</c> if everything succeeded.
        /// <c>false</c> if something went wrong, but its safe to request an accesstoken again.
        /// </returns>
        /// <exception cref="Exception">If something unrecoverable went wrong.</exception>
        public async Task<bool> RefreshAccessTokenAsync()
        {
            // Either we get a good answer, or we throw an exception.
            string refreshToken = await GetOAuthRefreshTokenAsync();
            // A rejected refresh (AuthException) logs out and yields false, even if the logout
            // task faulted. A transport failure (HttpRequestException) yields true and keeps the
            // stored, possibly expired token. Any other exception propagates to the caller.
            try
            {
                // refreshToken is null when no account is stored, or when the key is missing, in
                // which case GetAccountPropertyAsync has already logged out; it is sent as it is.
                return await RefreshAccessTokenAsync(refreshToken);
            }
            catch (AuthException)
            {
                // You'd expect this to happen, but it's not kind of expected by the Xamarin.Auth authors.
                // Phrased in it's docs: "This method will never raise an AuthException; instead, the Error property will be set and the completion handler will be invoked."
                // In this implementation we log out instead.
                return await LogoutAsync().ContinueWith(logoutTask => false);
            }
            catch (HttpRequestException)
            {
                // This more from the abstract idea, prone to change.
                return true;
            }
        }

        /// <summary>
        /// Attempts to refresh the active account's AccessToken in case it expired.
        /// It is not called automatically but expects to be called by a higher respectively external component.
        /// </summary>
        /// <param name="refreshToken">The refresh token that is going to be used to obtain an AccessToken.</param>
        /// <returns>Whether the refreshed account is authenticated.</returns>
        /// <exception cref="AuthException">Gets thrown whenever the authentication service returns something unusable.</exception>
        /// <exception cref="HttpRequestException">Gets thrown if a transport level networking issue occurs.</exception>
        private Task<bool> RefreshAccessTokenAsync(string refreshToken)
        {
            // Bridges the authenticator's events and the request task into one awaitable; the task
            // completes from the Error event, the Completed event or a faulted request, whichever
            // comes first.
            TaskCompletionSource<bool> taskSource = new TaskCompletionSource<bool>();

            // A fresh authenticator also carries the save-and-notify Completed handler from
            // SetupOAuthAuthenticator, so a successful refresh is persisted by that handler.
            OAuth2AuthenticatorWithRefreshToken authenticator = SetupOAuthAuthenticator();
            authenticator.Error += (sender, e) =>
            {
                taskSource.SetException(e.Exception);
            };

            authenticator.Completed += async (sender, e) =>
            {
                // The save-and-notify handler ran first but may still be saving the refreshed
                // account; waiting for that save lets callers read the new token.
                await accountSaving.ContinueWith(saving => { });
                // IsAuthenticated of the refreshed account becomes the result that
                // IsAuthenticatedAsync returns.
                taskSource.SetResult(e.IsAuthenticated);
            };

            // Only faults are observed here; the returned expires_in count is discarded because
            // the refreshed values arrive through Completed.
            authenticator.RequestRefreshAccessTokenAsync(refreshToken)
                .ContinueWith(task =>
                {
                    if (task.IsFaulted)
                    {
                        // Moving the fault onto the task source lets the public overload's catch
                        // clauses see it through the awaited task.
                        taskSource.SetException(task.Exception.UnpackAggregateException());
                    }
                });

            return taskSource.Task;
        }

        /// <summary>
        /// Removes the currently authenticated account from the authenticator and therefore makes this user unAuthenticated.
        /// </summary>
        /// <returns>A task that is complete as soon as the account is removed.</returns>
        public async Task DeleteCurrentAccount()
        {
            Account account = await GetAccountAsync();

            if (account != null)
            {
                // With no stored account there is nothing to delete and the call does nothing.
                await accountStore.DeleteAsync(account, AccountIdentifier);
            }
        }

        /// <summary>
        /// Logs off the active OAuth session.
        /// </summary>
        /// <seealso cref="OnLogout"/>
        /// <seealso cref="LoggedOut"/>
        public async Task LogoutAsync()
        {
            // With no stored account nothing is sent, nothing is deleted and LoggedOut is not
            // raised.
            Account account = await GetAccountAsync();

            if (account != null)
            {
                try
                {
                    // If it even fails, because the logout url is wrong or somethings wrong, we don't care - we kill the account off the device. 
                    OAuth2Request req = new OAuth2Request(method: "GET", url: LogoutUrl, parameters: null, account: account);
                    // OAuth2Request authorizes the call with the account's access token; the
                    // response is not inspected.
                    await req.GetResponseAsync();
                }
                catch (Exception)
                {
                }
                finally
                {
                    try
                    {
                        await DeleteCurrentAccount();
                    }
                    catch (AuthException)
                    {
                        // If it fails to delete the (possibly already deleted) account, we don't care either.  
                    }

                    // Raised after deletion even when the server call failed; an exception other
                    // than AuthException from DeleteCurrentAccount propagates before this line is
                    // reached.
                    OnLogout(new EventArgs());
                }
            }
        }
        
        /// <returns><c>False</c> if there's no user that's logged in, or the session is no longer valid</returns>
        public async Task<bool> IsAuthenticatedAsync()
        {
            Account activeAccount = await GetAccountAsync();
            // No stored account means false, without any refresh attempt.
            if (activeAccount == null)
            {
                return false;
            }

            // If the current token is still valid we're good, otherwise try to refresh it.
            return await IsAccessTokenValid()
                ? true
                : await refreshAccessTokenFlow.Call();
        }

        /// <summary>
        /// Convenience method that reads the username from within the authenticator's properties. This does not work reliably outside of OAuth contexts.
        /// </summary>
        /// <returns>
        /// The user's username.
        /// </returns>
        public async Task<string> GetUsernameAsync()
        {
            Account account = await GetAccountAsync();
            // Null when nobody is signed in; otherwise the value that ExtractUsernameAsync
            // produced at login.
            if (account == null)
            {
                return null;
            }

            return account.Username;
        }

        /// <summary>
        /// Retrieves the AccessToken, that needs to be send along with any secure request.
        /// </summary>
        /// <returns>The AccessToken that is valid for api calls.</returns>
        public async Task<string> GetOAuthAccessTokenAsync()
        {
            // May trigger a refresh first, so the token read afterwards is the refreshed one when
            // the refresh succeeded, and the old one when the refresh hit a network failure.
            if (!await IsAuthenticatedAsync())
            {
                return null;
            }
            return await GetAccountPropertyAsync(PROPERTY_ACCESS_TOKEN);
        }

        /// <summary>
        /// Retrieves the OAuthRefreshToken from within the authenticator's properties.
        /// </summary>
        /// <returns>The refresh token.</returns>
        private Task<string> GetOAuthRefreshTokenAsync()
        {
            // Null when no account is stored; a missing key logs the user out first.
            return GetAccountPropertyAsync(PROPERTY_REFRESH_TOKEN);
        }

        /// <summary>
        /// Performs a quick check on the AccessToken's expiry date.
        /// There's a grace period defined by <c>OAUTH_ACCESS_TOKEN_GRACE_TIME</c>.
        /// </summary>
        /// <returns>
        /// True if the token is still valid, False if it's presumably expired.
        /// </returns>
        private async Task<bool> IsAccessTokenValid()
        {
            DateTime expDate = await GetOAuthAccessTokenExpiryDateAsync();

            // Add a grace time, so that we don't request an access token for a token that's about to expire.
            DateTime refDate = expDate.Subtract(OAUTH_ACCESS_TOKEN_GRACE_TIME);

            // Example: with an expiry of 11:00:00 the reference time is 10:59:00, so at 10:59:30
            // this returns false and IsAuthenticatedAsync refreshes.
            return DateTime.Now < refDate;
        }

        private async Task<DateTime> GetOAuthAccessTokenExpiryDateAsync()
        {
            string expAt = await GetAccountPropertyAsync(PROPERTY_ACCESS_TOKEN_EXPIRES_AT);

            // expires_at holds the milliseconds that completedAction wrote. A null or unparsable
            // value falls through to MinValue plus one minute, which IsAccessTokenValid turns back
            // into MinValue; Now < MinValue is false, so a refresh always follows.
            if (Int64.TryParse(expAt, out Int64 millis))
            {
                return millis.FromMillis();
            }

            // This decides how we handle missing timestamps.
            return DateTime.MinValue.Add(OAUTH_ACCESS_TOKEN_GRACE_TIME);
        }

        /// <summary>
        /// Retrieves the AccessToken's expiry date.
        /// </summary>
        /// <returns>The AccessToken's expiry date in milliseconds as a string (if any).</returns>
        public async Task<string> GetExpiresAsync()
        {
            // Returns the raw millisecond string, or null when no account is stored.
            return await GetAccountPropertyAsync(PROPERTY_ACCESS_TOKEN_EXPIRES_AT);
        }

        /// <summary>
        /// Retrieves the last authentication time from within the authenticator's properties.
        /// </summary>
        /// <returns>The last authentication time.</returns>
        public async Task<DateTime> GetLastAuthenticationTimeAsync()
        {
            string val = await GetAccountPropertyAsync(PROPERTY_LAST_AUTHENTICATION_TIME);
            // No account gives MinValue, which makes NeedsReauthentication return true.
            if (val == null)
            {
                return DateTime.MinValue;
            }

            // SaveAccountAsync writes this value in the invariant culture's format, so a change of
            // the device culture in between does not matter.
            return DateTime.Parse(val, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convenience method that retrieves the user's account from the oauth account store.
        /// </summary>
        /// <returns>This user's account.</returns>
        private async Task<Account> GetAccountAsync()
        {
            try
            {
                // Only the first account stored under AccountIdentifier counts; an account store
                // failure is treated as no account.
                return (await accountStore.FindAccountsForServiceAsync(AccountIdentifier)).FirstOrDefault();
            }
            catch (AccountStoreException)
            {
                return null;
            }
        }

        private async Task<string> GetAccountPropertyAsync(string propertyKey)
        {
            Account account = await GetAccountAsync();
            if (account == null)
            {
                return null;
            }

            // Neither GetAccountAsync nor DeleteCurrentAccount reads properties, so the logout
            // triggered by a missing key cannot loop back into this method.
            try
            {
                // The dictionary indexer throws KeyNotFoundException for an absent key, which the
                // catch below handles.
                return account.Properties[propertyKey];
            }
            catch (KeyNotFoundException)
            {
                // Can't recover from here - we invalidate this account and do a logout.
                await LogoutAsync();
                return null;
            }
        }

        /// <summary>
        /// Saves the <see cref="Account"/> with the specified account identifier.
        /// </summary>
        /// <param name="account">The account, to save.</param>
        private async Task SaveAccountAsync(Account account)
        {
            // Stamped on every save, including saves after a refresh, and read back by
            // GetLastAuthenticationTimeAsync.
            account.Properties[PROPERTY_LAST_AUTHENTICATION_TIME] = DateTime.Now.ToString(CultureInfo.InvariantCulture);

            await accountStore.SaveAsync(account, AccountIdentifier);
        }

        /// <summary>
        /// Determines whether a new user-authentication is necessary to start this app.
        /// </summary>
        /// <returns>
        /// The awaitable task object.
        /// <c>true</c> if the user needs to reauthenticate.
        /// <c>false</c> if the user is considered to be logged in.
        /// </returns>
        public async Task<bool> NeedsReauthentication()
        {
            // Example: a last login at 08:00 checked at 19:00 gives a cutoff of 07:00; 08:00 is
            // later, so the result is false. At 20:30 the cutoff of 08:30 is later than the login,
            // so the result is true.
            if (await GetLastAuthenticationTimeAsync() > DateTime.Now.Subtract(REAUTHENTICATION_GRACE_PERIOD))
            {
                return false;
            }

            return true;
        }
    }
}
