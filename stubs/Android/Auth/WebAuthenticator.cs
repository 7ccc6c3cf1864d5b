// Stand-in for Xamarin.Auth's Android part: OAuth2Authenticator.GetUI(Context) and the browser activity it
// starts (WebAuthenticatorActivity). The browser fetches the authenticator's initial URL over HTTP without
// following redirects and hands that URL and each redirect's Location to OnPageLoading, as the web view's
// page-started callback does (on the main thread). It loads only pages of the initial URL's server: a URL
// elsewhere (the app's redirect URL) is the authenticator's to take, and the browser waits (Device.MaxBusyWait
// at most) for it to complete. The page it stops at shows as text. Completed (a login, or back: OnCancelled)
// closes the browser.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using StandIn;

namespace Xamarin.Auth
{
    public static class AuthenticatorExtensions
    {
        /// <summary>The intent of the browser activity that runs the authenticator.</summary>
        public static Intent GetUI(this OAuth2Authenticator authenticator, Context context)
        {
            var key = ++WebAuthenticatorActivity.LastKey;
            WebAuthenticatorActivity.Pending[key] = authenticator;
            return new Intent(context, typeof(WebAuthenticatorActivity)).PutExtra(WebAuthenticatorActivity.Key, key);
        }
    }

    public class WebAuthenticatorActivity : Activity
    {
        internal const string Key = "authenticator";
        internal static int LastKey;
        internal static readonly Dictionary<int, OAuth2Authenticator> Pending = new Dictionary<int, OAuth2Authenticator>();
        private static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        private readonly TaskCompletionSource<string> done = new TaskCompletionSource<string>();
        private OAuth2Authenticator authenticator;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var key = Intent.GetIntExtra(Key, 0);
            authenticator = Pending[key];
            Pending.Remove(key);
            var page = new TextView(this);
            Decor.AddView(page);
            authenticator.Completed += (sender, e) =>
            {
                done.TrySetResult("");
                RunOnUiThread(() =>
                {
                    SetResult(e.IsAuthenticated ? Result.Ok : Result.Canceled);
                    Finish();
                });
            };
            authenticator.Error += (sender, e) => done.TrySetResult("Error: " + e.Exception.Message);
            Device.RunInBackground(Load, text => page.Text = text);
        }

        /// <summary>Back cancels the login.</summary>
        public override void OnBackPressed()
        {
            authenticator.OnCancelled();
        }

        /// <summary>Follows the pages from the initial URL; returns the text to show.</summary>
        private string Load()
        {
            var url = authenticator.GetInitialUrlAsync().GetAwaiter().GetResult();
            var server = url.GetLeftPart(UriPartial.Authority);
            try
            {
                while (true)
                {
                    var loading = url;
                    RunOnUiThread(() => authenticator.OnPageLoading(loading));
                    if (url.GetLeftPart(UriPartial.Authority) != server)
                    {
                        return done.Task.Wait(Device.MaxBusyWait) ? done.Task.Result : url.AbsoluteUri;
                    }

                    using (var response = Http.GetAsync(url).GetAwaiter().GetResult())
                    {
                        if (response.Headers.Location == null)
                        {
                            return Android.Text.Html.FromHtml(response.Content.ReadAsStringAsync().GetAwaiter().GetResult()).ToString();
                        }

                        url = new Uri(url, response.Headers.Location);
                    }
                }
            }
            catch (HttpRequestException e)
            {
                return "Webpage not available: " + url + " (" + e.Message + ")";
            }
        }
    }
}
