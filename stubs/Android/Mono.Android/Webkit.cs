// Stand-in for Mono.Android's Android.Webkit: WebView, WebViewClient and the request and error it reports.
// The web view loads a page over HTTP (its title and text show on the device's screen); a navigation that
// the page starts (a tapped link, StandIn.Device.TapLink) is first offered to the client's
// ShouldOverrideUrlLoading; a transport failure calls OnReceivedError. There is no JavaScript engine: an
// injected script is recorded (shown as "script: ...") and answers null, and a loaded page's inline <script>
// elements are taken the same way (not shown); in both, localStorage.setItem/removeItem scripts fill the
// view's own store, localStorage.getItem answers from it, `location.href = "..."` starts a navigation and
// `location.reload(...)` reloads the page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Android.Content;
using StandIn;

namespace Android.Webkit
{
    public class WebView : Views.View
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly Dictionary<string, string> localStorage = new Dictionary<string, string>();
        private readonly List<string> history = new List<string>();
        private readonly List<string> scripts = new List<string>();
        private WebViewClient client = new WebViewClient();
        private string title;
        private string text;

        internal WebView(Context context) : base(context)
        {
        }

        /// <summary>The page's address (while loading, the one being loaded).</summary>
        internal string Url { get; private set; }

        internal bool CanGoBack => history.Count > 1;

        internal void SetWebViewClient(WebViewClient webViewClient)
        {
            client = webViewClient;
        }

        /// <summary>Loads the page of url: OnPageStarted, the HTTP request in the background, then on the main
        /// thread OnReceivedError if it failed (not for an HTTP error status: its page shows) and OnPageFinished.</summary>
        internal void LoadUrl(string url)
        {
            Url = url;
            title = text = null;
            scripts.Clear();
            client.OnPageStarted(this, url);
            if (Url != url)
            {
                return;
            }

            Device.RunInBackground(() =>
            {
                try
                {
                    return (Http.GetAsync(url).GetAwaiter().GetResult().Content.ReadAsStringAsync().GetAwaiter().GetResult(), (string)null);
                }
                catch (Exception e)
                {
                    return (null, e.Message);
                }
            }, page =>
            {
                if (Url != url)
                {
                    return;
                }

                if (page.Item2 != null)
                {
                    title = "Webpage not available";
                    client.OnReceivedError(this, new WebResourceRequest(url), new WebResourceError(page.Item2));
                }
                else
                {
                    title = WebUtility.HtmlDecode(Regex.Match(page.Item1, "<title>(.*?)</title>", RegexOptions.Singleline).Groups[1].Value);
                    var body = Regex.Match(page.Item1, "<body>(.*)</body>", RegexOptions.Singleline).Groups[1].Value;
                    var pageScripts = Regex.Matches(body, "<script>(.*?)</script>", RegexOptions.Singleline);
                    text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(body, "<script>.*?</script>", "", RegexOptions.Singleline), "<[^>]*>", "\n"));
                    foreach (Match script in pageScripts)
                    {
                        Run(script.Groups[1].Value);
                    }
                }

                if (history.LastOrDefault() != url)
                {
                    history.Add(url);
                }

                client.OnPageFinished(this, url);
            });
        }

        /// <summary>A navigation the page starts: the client may take it over, else it is loaded.</summary>
        internal void Navigate(string url)
        {
            if (!client.ShouldOverrideUrlLoading(this, new WebResourceRequest(url)))
            {
                LoadUrl(url);
            }
        }

        internal void StopLoading()
        {
            Url = history.LastOrDefault();
        }

        internal void Reload()
        {
            if (Url != null)
            {
                LoadUrl(Url);
            }
        }

        internal void GoBack()
        {
            if (CanGoBack)
            {
                history.RemoveAt(history.Count - 1);
                LoadUrl(history.Last());
            }
        }

        /// <summary>Records the script; its result (JSON, as Android gives it) comes on the main thread.</summary>
        internal void EvaluateJavascript(string script, Action<string> resultCallback)
        {
            scripts.Add(script);
            var result = Run(script);
            Device.Post(() => resultCallback?.Invoke(result ?? "null"));
        }

        /// <summary>Runs what the stand-in knows of the script; the result as JSON, or null.</summary>
        private string Run(string script)
        {
            var set = Regex.Match(script, @"localStorage\.setItem\(\s*(['""])(.*?)\1\s*,\s*(['""])(.*?)\3\s*\)");
            var remove = Regex.Match(script, @"localStorage\.removeItem\(\s*(['""])(.*?)\1\s*\)");
            var get = Regex.Match(script, @"localStorage\.getItem\(\s*(['""])(.*?)\1\s*\)");
            var href = Regex.Match(script, @"location\.href\s*=\s*(['""])(.*?)\1");
            string result = null;
            if (set.Success)
            {
                localStorage[set.Groups[2].Value] = set.Groups[4].Value;
            }
            else if (remove.Success)
            {
                localStorage.Remove(remove.Groups[2].Value);
            }
            else if (get.Success && localStorage.TryGetValue(get.Groups[2].Value, out var value))
            {
                result = "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            }
            else if (href.Success)
            {
                Device.Post(() => Navigate(href.Groups[2].Value));
            }
            else if (script.Contains("location.reload("))
            {
                Device.Post(Reload);
            }

            return result;
        }

        /// <summary>"Web: title (url)", the page's text and the scripts injected into it.</summary>
        internal override void Describe(Screen screen)
        {
            screen.AddLine("Web: " + (title ?? "...") + " (" + Url + ")");
            screen.Indented(() =>
            {
                screen.AddLine(text);
                scripts.ForEach(s => screen.AddLine("script: " + (s.Length > 80 ? s.Substring(0, 80) + "..." : s).Replace('\n', ' ')));
            });
            Device.LinkTarget = this;
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return false;
        }

        internal virtual void OnPageStarted(WebView view, string url)
        {
        }

        internal virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
        }
    }

    public interface IWebResourceRequest
    {
        Net.Uri Url { get; }
    }

    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        internal WebResourceRequest(string url)
        {
            Url = Net.Uri.Parse(url);
        }

        public Net.Uri Url { get; }
    }

    public sealed class WebResourceError : Java.Lang.Object
    {
        internal WebResourceError(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}

namespace StandIn
{
    public static partial class Device
    {
        internal static Android.Webkit.WebView LinkTarget;

        /// <summary>A link tapped inside the web page on screen: a navigation that page starts (its web view's
        /// client may take it over); runs until idle. False if no web page is on screen.</summary>
        public static bool TapLink(string url)
        {
            using var restore = MakeMainThread();
            LinkTarget = null;
            ReadScreen();
            LinkTarget?.Navigate(url);
            RunUntilIdle();
            return LinkTarget != null;
        }
    }
}
