using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using SyriLio.Resources;
using SyriLio.Services.AuthService;
using Xamarin.Auth;
using Xamarin.Forms;
using Xunit;

namespace SyriLio.Tests
{
    /// <summary>
    /// Sign-in through the registered authenticator services against the sign-in stand-in, the browser
    /// part driven as the stand-in browser does it.
    /// </summary>
    public class AuthenticatorServiceTests : IDisposable
    {
        /// <summary>
        /// Redirects are not followed so the authorize answer's Location can be read; the same
        /// client posts straight to the token endpoint after logout.
        /// </summary>
        private static readonly HttpClient Browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });

        // New instances of the registered services: the registered ones carry the handlers of the pages
        // the device tests made (LoginPage), which would run here.
        private readonly TKAuthenticatorService tk = DependencyService.Get<TKAuthenticatorService>(DependencyFetchTarget.NewInstance);
        private readonly EAuthenticatorService energy = DependencyService.Get<EAuthenticatorService>(DependencyFetchTarget.NewInstance);
        private readonly MofuAuthenticatorService mofu = DependencyService.Get<MofuAuthenticatorService>(DependencyFetchTarget.NewInstance);

        /// <summary>
        /// xUnit builds a new instance for each test, so this and Dispose clear all three services'
        /// accounts before and after every test.
        /// </summary>
        public AuthenticatorServiceTests()
        {
            DeleteAccounts();
        }

        public void Dispose()
        {
            DeleteAccounts();
        }

        /// <summary>TK with its token and logout URLs at a port nobody listens on.</summary>
        private class UnreachableTKAuthenticatorService : TKAuthenticatorService
        {
            /// <summary>
            /// Calls here fail before any HTTP answer arrives; the tests rely on this subclass
            /// reading TK's stored account.
            /// </summary>
            protected override Uri AccessTokenUrl => new Uri("http://127.0.0.1:1/token");

            protected override Uri LogoutUrl => new Uri("http://127.0.0.1:1/logout");
        }

        [Fact]
        public async Task LoginSavesTheAccountWithTheAccountNumberOfTheIdToken()
        {
            // Each service is paired with the account number its id token carries; only TK's
            // stored account is inspected afterwards.
            var services = new Dictionary<AuthenticatorService, string>
            {
                [tk] = "4711001",
                [energy] = "5822002",
                [mofu] = "6933003",
            };
            foreach (var (service, accountNumber) in services)
            {
                await SignInAsync(service);

                Assert.Equal(accountNumber, await service.GetUsernameAsync());
            }
            var account = await StoredAccountAsync();
            // expires_at is Unix milliseconds; the range asks for an expiry 3,590 to 3,600 seconds
            // ahead, leaving ten seconds for the sign-ins.
            var expiresAt = long.Parse(account.Properties["expires_at"]);
            Assert.InRange(expiresAt - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 3590000, 3600000);
            Assert.InRange(DateTime.Parse(account.Properties["last_authentication_time"], CultureInfo.InvariantCulture), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public async Task IsAuthenticatedRefreshesAnExpiredTokenOnceForAllCallers()
        {
            Assert.False(await tk.IsAuthenticatedAsync());
            await SignInAsync(tk);
            var refreshes = 0;
            // Each refresh raises Authenticated, so this counts refreshes; the sign-in's own event
            // fired before the handler was added.
            IAuthenticatorServiceAuthenticateHandler count = (sender, e) => refreshes++;
            tk.Authenticated += count;
            try
            {
                var token = (await StoredAccountAsync()).Properties["access_token"];
                Assert.True(await tk.IsAuthenticatedAsync());
                Assert.Equal(0, refreshes);

                await EditAccountAsync(account => account.Properties["expires_at"] = "0");
                // Five concurrent checks of a token expired at the Unix epoch must all answer true
                // with exactly one refresh and a new access token, so later callers share the
                // first refresh.
                var answers = await Task.WhenAll(Enumerable.Range(0, 5).Select(i => tk.IsAuthenticatedAsync()));

                Assert.All(answers, Assert.True);
                Assert.Equal(1, refreshes);
                Assert.NotEqual(token, await tk.GetOAuthAccessTokenAsync());
            }
            finally
            {
                tk.Authenticated -= count;
            }
        }

        [Fact]
        public async Task RejectedRefreshLogsOut()
        {
            await SignInAsync(tk);
            await EditAccountAsync(account =>
            {
                account.Properties["expires_at"] = "0";
                account.Properties["refresh_token"] = "unknown";
            });

            var authenticated = true;

            Assert.Equal(1, await CountLoggedOutAsync(tk, async () => authenticated = await tk.IsAuthenticatedAsync()));
            Assert.False(authenticated);
            Assert.Null(await tk.GetUsernameAsync());
        }

        [Fact]
        public async Task TransportFailureKeepsTheExpiredToken()
        {
            await SignInAsync(tk);
            // Unlike the rejected refresh above, a refresh that cannot reach the server keeps the
            // user signed in and the stored token unchanged.
            await EditAccountAsync(account => account.Properties["expires_at"] = "0");
            var token = (await StoredAccountAsync()).Properties["access_token"];

            Assert.True(await new UnreachableTKAuthenticatorService().IsAuthenticatedAsync());
            Assert.Equal(token, (await StoredAccountAsync()).Properties["access_token"]);
        }

        [Fact]
        public async Task TokenExpiryAndReauthenticationAfterTwelveHours()
        {
            Assert.Null(await tk.GetOAuthAccessTokenAsync());
            Assert.True(await tk.NeedsReauthentication());
            await SignInAsync(tk);
            var account = await StoredAccountAsync();

            Assert.Equal(account.Properties["access_token"], await tk.GetOAuthAccessTokenAsync());
            Assert.Equal(account.Properties["expires_at"], await tk.GetExpiresAsync());
            Assert.False(await tk.NeedsReauthentication());
            // 11 hours back needs no re-authentication, 13 hours does, so the limit lies between;
            // the invariant culture matches how the first test parses the value.
            await EditAccountAsync(a => a.Properties["last_authentication_time"] = DateTime.Now.AddHours(-11).ToString(CultureInfo.InvariantCulture));
            Assert.False(await tk.NeedsReauthentication());
            await EditAccountAsync(a => a.Properties["last_authentication_time"] = DateTime.Now.AddHours(-13).ToString(CultureInfo.InvariantCulture));
            Assert.True(await tk.NeedsReauthentication());
        }

        [Fact]
        public async Task LogoutEndsTheSessionAndDeletesTheAccountEvenWhenTheCallFails()
        {
            await SignInAsync(tk);
            // The refresh token is kept so the server can be asked afterwards whether the session
            // still exists.
            var refreshToken = (await StoredAccountAsync()).Properties["refresh_token"];
            Assert.Equal(1, await CountLoggedOutAsync(tk, tk.LogoutAsync));

            Assert.Null(await tk.GetUsernameAsync());
            var refresh = await Browser.PostAsync(DeviceFixture.Server + "/auth/realms/tk/protocol/openid-connect/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "refresh_token", ["client_id"] = "syrilio-tk", ["refresh_token"] = refreshToken,
            }));
            // 400 Bad Request shows the logout ended the session at the server, not only on the
            // device.
            Assert.Equal(HttpStatusCode.BadRequest, refresh.StatusCode);

            await SignInAsync(tk);
            var unreachable = new UnreachableTKAuthenticatorService();
            // Even with the logout call failing, LoggedOut is raised once and TK's account is
            // deleted.
            Assert.Equal(1, await CountLoggedOutAsync(unreachable, unreachable.LogoutAsync));
            Assert.Null(await tk.GetUsernameAsync());
        }

        [Fact]
        public async Task TokenAnswerWithoutExpiresInStoresNothingAndFails()
        {
            var signIn = DeviceFixture.Data.Json["signIn"].AsObject();
            // Removing expiresIn from the shared backend data makes the token answer come without
            // an expiry; finally puts it back for later tests.
            signIn.Remove("expiresIn", out var expiresIn);
            var failed = new TaskCompletionSource<AuthenticationFailedEventArgs>();
            IAuthenticatorServiceAuthenticationFailedHandler fail = (sender, e) => failed.TrySetResult(e);
            tk.AuthenticationFailed += fail;
            try
            {
                await BrowseAsync(tk.GetOAuth2Authenticator());
                // WaitAsync throws TimeoutException if AuthenticationFailed does not come within
                // ten seconds.
                var args = await failed.Task.WaitAsync(TimeSpan.FromSeconds(10));

                Assert.Equal(StringResources.ExceptionGenericError, args.Cause.Message);
                Assert.Empty(await AccountStore.Create().FindAccountsForServiceAsync("SyriLio.TK"));
            }
            finally
            {
                tk.AuthenticationFailed -= fail;
                signIn["expiresIn"] = expiresIn;
            }
        }

        /// <summary>Signs in through the browser flow and waits for Authenticated (raised by the Completed handler).</summary>
        private static async Task SignInAsync(AuthenticatorService service)
        {
            var authenticated = new TaskCompletionSource<bool>();
            IAuthenticatorServiceAuthenticateHandler done = (sender, e) => authenticated.TrySetResult(true);
            service.Authenticated += done;
            try
            {
                await BrowseAsync(service.GetOAuth2Authenticator());
                // Completed is raised from a continuation, so the wait is on the event, bounded to
                // ten seconds, not on BrowseAsync.
                await authenticated.Task.WaitAsync(TimeSpan.FromSeconds(10));
            }
            finally
            {
                service.Authenticated -= done;
            }
        }

        /// <summary>What the browser does: loads the authorize URL and offers the redirect to the authenticator.</summary>
        private static async Task BrowseAsync(OAuth2Authenticator authenticator)
        {
            using (var answer = await Browser.GetAsync(await authenticator.GetInitialUrlAsync()))
            {
                authenticator.OnPageLoading(answer.Headers.Location);
            }
        }

        /// <summary>Runs the call and gives how often LoggedOut was raised meanwhile.</summary>
        private static async Task<int> CountLoggedOutAsync(AuthenticatorService service, Func<Task> call)
        {
            var loggedOut = 0;
            IAuthenticatorServiceUnauthenticateHandler count = (sender, e) => loggedOut++;
            service.LoggedOut += count;
            try
            {
                // The count is read after the call but before the handler is removed, so only
                // events raised during the call count.
                await call();
                return loggedOut;
            }
            finally
            {
                service.LoggedOut -= count;
            }
        }

        private void DeleteAccounts()
        {
            // Blocks, since a constructor and Dispose cannot await.
            Task.WaitAll(tk.DeleteCurrentAccount(), energy.DeleteCurrentAccount(), mofu.DeleteCurrentAccount());
        }

        private static async Task<Account> StoredAccountAsync()
        {
            // Fails the test when TK has no stored account or more than one.
            return Assert.Single(await AccountStore.Create().FindAccountsForServiceAsync("SyriLio.TK"));
        }

        private static async Task EditAccountAsync(Action<Account> edit)
        {
            var account = await StoredAccountAsync();
            edit(account);
            // SaveAsync replaces the account of the same username, so the edited copy overwrites
            // the original rather than adding a second one.
            await AccountStore.Create().SaveAsync(account, "SyriLio.TK");
        }
    }
}
