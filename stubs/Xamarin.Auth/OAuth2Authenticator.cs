// Stand-in for Xamarin.Auth's OAuth2Authenticator (with the browser part of its WebRedirectAuthenticator
// base) and its event argument types: builds the authorize URL, takes the code from the redirect,
// exchanges it (or any other grant form) at the access token URL and raises Completed or Error (on the
// caller's synchronization context, if it has one).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Xamarin.Auth
{
    public delegate Task<string> GetUsernameAsyncFunc(IDictionary<string, string> accountProperties);

    public class AuthenticatorCompletedEventArgs : EventArgs
    {
        public AuthenticatorCompletedEventArgs(Account account)
        {
            Account = account;
        }

        public bool IsAuthenticated => Account != null;

        public Account Account { get; }
    }

    public class AuthenticatorErrorEventArgs : EventArgs
    {
        public AuthenticatorErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class OAuth2Authenticator
    {
        internal static readonly HttpClient Http = new HttpClient();

        private readonly string scope;
        private readonly Uri authorizeUrl;
        private readonly Uri redirectUrl;
        private readonly Uri accessTokenUrl;
        private readonly GetUsernameAsyncFunc getUsernameAsync;
        private readonly string requestState = Guid.NewGuid().ToString("N");

        /// <summary>
        /// isUsingNativeUI is ignored in this stub, whereas in Xamarin.Auth it chooses the
        /// platform's native browser UI (such as Chrome Custom Tabs) over the embedded web view.
        /// </summary>
        public OAuth2Authenticator(string clientId, string clientSecret, string scope, Uri authorizeUrl, Uri redirectUrl,
            Uri accessTokenUrl, GetUsernameAsyncFunc getUsernameAsync = null, bool isUsingNativeUI = false)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            this.scope = scope;
            this.authorizeUrl = authorizeUrl;
            this.redirectUrl = redirectUrl;
            this.accessTokenUrl = accessTokenUrl;
            this.getUsernameAsync = getUsernameAsync;
        }

        public event EventHandler<AuthenticatorCompletedEventArgs> Completed;

        public event EventHandler<AuthenticatorErrorEventArgs> Error;

        public string ClientId { get; }

        public string ClientSecret { get; }

        /// <summary>
        /// AllowCancel, ShowErrors, ClearCookiesBeforeLogin and Title are only stored in this stub;
        /// in Xamarin.Auth they shape the login UI, covering whether the user may cancel, whether
        /// errors are shown, whether cookies are cleared first, and the page title.
        /// </summary>
        public bool AllowCancel { get; set; }

        public bool ShowErrors { get; set; }

        public bool ClearCookiesBeforeLogin { get; set; }

        public bool DoNotEscapeScope { get; set; }

        public string Title { get; set; }

        /// <summary>The authorize URL the browser opens first.</summary>
        public virtual Task<Uri> GetInitialUrlAsync()
        {
            // This always asks for response_type=code, unlike Xamarin.Auth, which uses the
            // implicit flow (response_type=token) when no access token URL is given. OnPageLoading
            // likewise reads only the query, never a token in the fragment.
            var url = authorizeUrl.AbsoluteUri + (authorizeUrl.Query.Length > 0 ? "&" : "?")
                + "client_id=" + Uri.EscapeDataString(ClientId)
                + "&redirect_uri=" + Uri.EscapeDataString(redirectUrl.AbsoluteUri)
                + "&response_type=code"
                + "&scope=" + (DoNotEscapeScope ? scope : Uri.EscapeDataString(scope))
                + "&state=" + requestState;
            return Task.FromResult(new Uri(url));
        }

        /// <summary>
        /// Called by the browser for every page it is about to load. At the redirect URL the code is
        /// exchanged and Completed raised; an error in the redirect or a failed exchange raises Error.
        /// </summary>
        public virtual void OnPageLoading(Uri url)
        {
            if (!url.AbsoluteUri.StartsWith(redirectUrl.AbsoluteUri, StringComparison.Ordinal))
            {
                return;
            }
            var query = ParseQuery(url.Query);
            if (query.ContainsKey("error"))
            {
                OnError(new AuthException("Error authenticating: " + query["error"]));
            }
            else if (!query.TryGetValue("state", out var state) || state != requestState)
            {
                OnError(new AuthException("Invalid state from server."));
            }
            else if (query.TryGetValue("code", out var code))
            {
                var form = new Dictionary<string, string>
                {
                    { "grant_type", "authorization_code" },
                    { "code", code },
                    { "redirect_uri", redirectUrl.AbsoluteUri },
                    { "client_id", ClientId },
                };
                if (!string.IsNullOrEmpty(ClientSecret))
                {
                    form["client_secret"] = ClientSecret;
                }
                RequestAccessTokenAsync(form).ContinueWith(task =>
                {
                    if (task.IsFaulted)
                    {
                        OnError(task.Exception.InnerException);
                    }
                    else
                    {
                        OnRetrievedAccountProperties(task.Result);
                    }
                }, SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
            }
        }

        /// <summary>The user closed the browser: Completed without an account.</summary>
        public virtual void OnCancelled()
        {
            Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(null));
        }

        /// <summary>
        /// Posts the form to the access token URL and returns the fields of the JSON answer as strings.
        /// </summary>
        /// <exception cref="AuthException">The server answered with an error.</exception>
        /// <exception cref="HttpRequestException">The request did not reach the server.</exception>
        public async Task<IDictionary<string, string>> RequestAccessTokenAsync(IDictionary<string, string> queryValues)
        {
            using (var response = await Http.PostAsync(accessTokenUrl, new FormUrlEncodedContent(queryValues)))
            {
                var text = await response.Content.ReadAsStringAsync();
                Dictionary<string, string> data;
                try
                {
                    data = JObject.Parse(text).Properties().ToDictionary(
                        p => p.Name,
                        p => p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Formatting.None));
                }
                catch (JsonException)
                {
                    throw new AuthException("Unexpected access token response: " + (int)response.StatusCode);
                }
                if (data.ContainsKey("error"))
                {
                    throw new AuthException("Error authenticating: " + data["error"]);
                }
                if (!response.IsSuccessStatusCode)
                {
                    throw new AuthException("Error authenticating: " + (int)response.StatusCode);
                }
                return data;
            }
        }

        /// <summary>Builds the account (username through getUsernameAsync) and raises Completed.</summary>
        protected virtual void OnRetrievedAccountProperties(IDictionary<string, string> accountProperties)
        {
            (getUsernameAsync?.Invoke(accountProperties) ?? Task.FromResult(string.Empty)).ContinueWith(task =>
            {
                if (task.IsFaulted)
                {
                    OnError(task.Exception.InnerException);
                }
                else
                {
                    Completed?.Invoke(this, new AuthenticatorCompletedEventArgs(new Account(task.Result, accountProperties)));
                }
            }, SynchronizationContext.Current != null ? TaskScheduler.FromCurrentSynchronizationContext() : TaskScheduler.Default);
        }

        protected virtual void OnError(Exception exception)
        {
            Error?.Invoke(this, new AuthenticatorErrorEventArgs(exception));
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            return query.TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(kv => Uri.UnescapeDataString(kv[0]), kv => kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "");
        }
    }
}
