/*
 * Hosts one web portal, chosen by Type, inside the Android or iOS web view control, and keeps
 * login state in step between the page's localStorage and Application.Current.Properties. On
 * appearing it reads the stored login objects, navigates to the portal URL if the control has not
 * finished loading, and then calls Load. Load clears web logins when a reload is pending, injects
 * OAuth tokens through InjectAccessTokenAsync, and either shows the view or starts a reload.
 * Requests from the web page arrive as URLs in PerformActionByUrlAsync, which dispatches them to a
 * PDF viewer, token injection, the login UI, native meter reading or a pushed WebViewPage. State
 * is shared through the instance flag ShouldReload, three static logout flags and the persisted
 * keys "ShouldReload", "TkIsLoggedIn", "EnergyIsLoggedIn" and "TkAuthenticationObject".
 */
using Lottie.Forms;
using SyriLio;
using SyriLio.Common;
using SyriLio.Pages;
using SyriLio.Pages.WebViewControl;
using SyriLio.Pages.WebViewControl.Droid;
using SyriLio.Pages.WebViewControl.iOS;
using SyriLio.Services.AuthService;
using AuthService = SyriLio.Services.AuthService;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xam.Plugin.WebView.Abstractions.Delegates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SyriLio
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebContainerPage : ContentPage, IWebContainerPage, IRefreshable
    {
        /// <summary>
        /// Written as the out-argument of Enum.TryParse in PerformActionByUrlAsync, so it holds the
        /// auth type the last token request parsed to.
        /// </summary>
        private AuthService.AuthType requestedAuthType;

        /// <summary>
        /// Set by Reload and ForceReload and read by OnAppearing and Load; Load clears it once it
        /// has started a reload.
        /// </summary>
        private bool ShouldReload = false;
        /// <summary>
        /// These logout flags are static, so they are shared by every WebContainerPage. The static
        /// setters raise them, and the reload branch at the end of Load clears all three.
        /// </summary>
        private static bool LogoutMofu = false;
        private static bool LogoutFonDsl = false;
        private static bool LogoutEnergy = false;

        /// <summary>
        /// Points at whichever of the two XAML web views matches the running platform; every web
        /// call in the page goes through it.
        /// </summary>
        private IWebViewControl WebViewControl;

        public string Url { private get; set; }

        /// <summary>
        /// Selects which portal URL is opened and which auth types are injected for this instance.
        /// </summary>
        public WebContainerPageType Type { private get; set; }
        /// <summary>
        /// Bound through BindingContext and also handed to ErrorView, so the retry button runs the
        /// same path as Refresh.
        /// </summary>
        public Command ReloadCommand { get; set; }
        public string TkAuthentication { get; set; }

        public WebContainerPage()
        {
            InitializeComponent();

            BindingContext = this;

            // On any platform other than Android, the iOS control is used.
            WebViewControl = Device.RuntimePlatform == Device.Android ? WebViewDroid : (IWebViewControl)WebViewIOS;
            WebViewControl.ParentPage = this;
            ReloadCommand = new Command(() => this.Reload());
            this.ErrorView.ReloadCommand = this.ReloadCommand;
            // Completion reveals the view and error shows ErrorView; both handlers are attached
            // once, for the life of the page.
            WebViewControl.OnNavigationCompletedHandler += WebView_OnNavigationCompletedHandler;
            WebViewControl.OnNavigationErrorHandler += WebViewControl_OnNavigationErrorHandler;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Queued on the main thread and not awaited, so the navigation and Load below can run
            // before these login values are updated.
            Device.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    // The stored value is a JSON string. Both checks are used so that a plain form
                    // like {"isLoggedIn":true} and an escaped form like {\"isLoggedIn\":true},
                    // returned when the value comes back JSON-encoded, each count as logged in.
                    string value = await WebViewControl.GetLocalStorage("authenticationObjectEnergy");
                    if (value != null && Type == WebContainerPageType.E)
                    {
                        if (value.Contains(@"""isLoggedIn"":true") || value.Contains(@"\""isLoggedIn\"":true"))
                        {
                            Application.Current.Properties["EnergyIsLoggedIn"] = true;
                        }
                        else
                        {
                            Application.Current.Properties["EnergyIsLoggedIn"] = false;
                        }

                        await Application.Current.SavePropertiesAsync();
                    }

                    // A stored bool turns into "True" or "False" through ToString. On the TK page,
                    // anything other than "True" leads to another TK token injection.
                    if (Application.Current.Properties["TkIsLoggedIn"].ToString() != "True" && Type == WebContainerPageType.TK)
                    {
                        await InjectAccessTokenAsync(AuthService.AuthType.TK);
                    }
                }
                catch (NullReferenceException en)
                {
                    Console.WriteLine(en);
                }
            });

            // Navigates only until the portal has loaded: navigating on every appearing discarded the meter reading handed over when EnergyCounterPage closed.
            if ((!LogoutFonDsl || !LogoutMofu || !LogoutEnergy) && !WebViewControl.LoadingFinished)
            {
                if (Type == WebContainerPageType.DASHBOARD)
                {
                    // iOS navigates by setting Url, while Android navigates by injecting a
                    // location.href assignment into the current page.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        WebViewControl.Url = Constants.DASHBOARD_URL;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        InjectJavaScript("location.href = \"" + Constants.DASHBOARD_URL + "\";");
                    }
                }
                else if (Type == WebContainerPageType.E)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        WebViewControl.Url = Constants.ENERGY_URL;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        // On Android, either the instance flag or the persisted "ShouldReload"
                        // string "True" sends the energy portal to its logout URL instead of its
                        // normal URL.
                        string reloadWebview = Application.Current.Properties["ShouldReload"].ToString();

                        if (ShouldReload || reloadWebview.Equals("True"))
                        {
                            InjectJavaScript("location.href = \"" + Constants.ENERGY_LOGOUT_URL + "\";");
                        }
                        else
                        {
                            InjectJavaScript("location.href = \"" + Constants.ENERGY_URL + "\";");
                        }

                    }
                }
                else if (Type == WebContainerPageType.TK)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        WebViewControl.Url = Constants.TK_URL;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        InjectJavaScript("location.href = \"" + Constants.TK_URL + "\";");
                    }
                }
                else if (Type == WebContainerPageType.MOFU)
                {
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        WebViewControl.Url = Constants.MOFU_URL;
                    }
                    else if (Device.RuntimePlatform == Device.Android)
                    {
                        InjectJavaScript("location.href = \"" + Constants.MOFU_URL + "\";");
                    }
                }
            }


            // This is one awaited 150 ms pause followed by a second 150 ms pause that blocks
            // through Wait, before Load runs.
            await Task.Delay(150);
            Task.Delay(150).Wait();

            // Load runs on every appearing, so tokens are injected again each time the page is
            // shown.
            Load();
        }

        /// <summary>
        /// Hides both the web view and the loading overlay without showing ErrorView, which leaves
        /// the page blank.
        /// </summary>
        public void DisableWebView()
        {
            WebViewControl.Hide();
            ActivityIndicator.Pause();
            ActivityIndicator.IsVisible = false;
            LoadingContainer.IsVisible = false;
        }

        protected override void OnDisappearing()
        {

            // Unlike the similar block in OnAppearing, this one has no try/catch. It is queued, so
            // it runs after base.OnDisappearing returns.
            Device.BeginInvokeOnMainThread(async () =>
            {
                string value = await WebViewControl.GetLocalStorage("authenticationObjectEnergy");
                if (value != null && Type == WebContainerPageType.E)
                {
                    if (value.Contains(@"""isLoggedIn"":true") || value.Contains(@"\""isLoggedIn\"":true"))
                    {
                        Application.Current.Properties["EnergyIsLoggedIn"] = true;
                    }
                    else
                    {
                        Application.Current.Properties["EnergyIsLoggedIn"] = false;
                    }
                }
                // The TK login object is read whatever the Type is. On the energy page, a TK login
                // also leads to injecting the TK token.
                string valueTK = await WebViewControl.GetLocalStorage("authenticationObjectTelecommunications");
                if (valueTK != null)
                {
                    if (valueTK.Contains(@"""isLoggedIn"":true") || valueTK.Contains(@"\""isLoggedIn\"":true"))
                    {
                        Application.Current.Properties["TkIsLoggedIn"] = true;
                        if (Type == WebContainerPageType.E)
                        {
                            await InjectAccessTokenAsync(AuthService.AuthType.TK);
                        }
                    }

                    else
                    {
                        Application.Current.Properties["TkIsLoggedIn"] = false;
                    }
                }
                // Persists the login flags changed above so they can be read on a later start.
                await Application.Current.SavePropertiesAsync();
            });
            base.OnDisappearing();

        }

        /// <summary>
        /// Opens the link in a separate WebViewPage on the navigation stack, so the user can come
        /// back to this portal with back.
        /// </summary>
        protected void LoadWithBackButton(string requestUrl)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                var page = new WebViewPage(requestUrl);

                await Navigation.PushAsync(page);
            });
        }

        public void InjectJavaScript(string script)
        {
            WebViewControl.InjectJavaScript(script);
        }

        /// <summary>
        /// Exposes the control's localStorage reader to other code through this page.
        /// </summary>
        public async Task<string> GetLocalStorage(string key)
        {
            return await WebViewControl.GetLocalStorage(key);
        }

        protected void BackButtonPressed()
        {
            WebViewControl.PerformBack();
        }

        /// <summary>
        /// Hardware back moves back in the web history. Returning true stops Xamarin.Forms from
        /// popping the page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            WebViewControl.PerformBack();
            return true;
        }

        private void WebView_OnNavigationCompletedHandler(object sender, EventArgs e)
        {
            // Runs on every completed navigation, so each page load receives its own viewport tag
            // before the view is shown.
            DisableZoom();
            ActivityIndicator.Pause();
            ActivityIndicator.IsVisible = false;
            LoadingContainer.IsVisible = false;
            WebViewControl.Show();
        }

        private void DisableZoom()
        {
            // Appends a viewport meta tag that fixes the scale at 1.0 and turns off user scaling.
            var script = "var meta = document.createElement('meta'); meta.name = 'viewport'; meta.content = 'width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=no'; var head = document.getElementsByTagName('head')[0]; head.appendChild(meta);";
            InjectJavaScript(script);
        }

        public async Task PerformActionByUrlAsync(string url)
        {
            // Markers are checked by substring in this order, and the first match wins. For
            // example, a URL holding both the PDF and login markers only opens the PDF.
            if (url.Contains(WebActionConstants.PDF))
            {
                ShowPdf(url);
            }
            else if (url.Contains(WebActionConstants.GET_OAUTH_TOKEN) && Enum.TryParse<AuthService.AuthType>(url.Replace(WebActionConstants.GET_OAUTH_TOKEN, string.Empty).ToUpper(), out this.requestedAuthType))
            {
                await InjectAccessTokenAsync(requestedAuthType);
            }
            else if (url.Contains(WebActionConstants.LOGIN))
            {
                string authTypeString = url.Replace(WebActionConstants.LOGIN, string.Empty).ToUpper();

                IAuthenticationUIService authenticationUiService = DependencyService.Get<IAuthenticationUIService>();
                if (Enum.TryParse<AuthService.AuthType>(authTypeString, out AuthService.AuthType authType))
                {
                    // The callback injects the token for the same type after the login UI reports
                    // back.
                    await authenticationUiService.PresentAuthenticationUIAsync(authType, this, async (sender, args) =>
                    {
                        await InjectAccessTokenAsync(authType);
                    });
                }
            }
            else if (url.Contains(WebActionConstants.GET_METER_DATA))
            {
                // The remainder after the marker is split on '/'. For example, "X/42" gives type
                // "X" and id "42".
                var parameters = url.Replace(WebActionConstants.GET_METER_DATA, String.Empty).Split('/');

                try
                {
                    // With fewer than two parts, the index throws. An unknown type name makes
                    // Enum.Parse throw. Both cases end in the catch, which unsubscribes.
                    var type = parameters[0];
                    var id = parameters[1];

                    if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(type))
                    {
                        return;
                    }

                    var meterDataType = (MeterDataType)Enum.Parse(typeof(MeterDataType), type);

                    // Both subscriptions are made before the reader is shown, so whichever result
                    // message comes back is handled.
                    MessagingCenter.Subscribe<IMobileService, OnReceivedReadingResultArgs>(this, "OnAbortedReadingResult", OnAbortedMeterReadingResult);
                    MessagingCenter.Subscribe<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult", OnReceivedMeterReadingData);

                    DependencyService.Get<IMobileService>().ShowAutoMeterReading(this, meterDataType, id);
                }
                catch (Exception e)
                {
                    OnAbortedMeterReadingResult(null, null);
                }
            }
            else if (WebActionConstants.ShouldCancelRequest(url))
            {
                // Removes the open-in-webview query and parameter markers before opening the
                // remaining URL in the pushed page.
                var navUrl = url.Replace(WebActionConstants.OPEN_IN_WEBVIEW_QUERY, string.Empty).Replace(WebActionConstants.OPEN_IN_WEBVIEW_PARAM, string.Empty);
                this.LoadWithBackButton(navUrl);
            }
        }

        /// <summary>
        /// Each result path removes both subscriptions, so a later meter request starts with
        /// exactly one handler per message. The catch above calls this with null arguments.
        /// </summary>
        private void OnAbortedMeterReadingResult(IMobileService sender, OnReceivedReadingResultArgs arg)
        {
            MessagingCenter.Unsubscribe<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult");
            MessagingCenter.Unsubscribe<IMobileService, OnReceivedReadingResultArgs>(this, "OnAbortedReadingResult");
        }

        private void OnReceivedMeterReadingData(IMobileService sender, OnReceivedReadingResultArgs arg)
        {
            try
            {
                // The page function receives a literal object shaped as {"MeterData": {...}}
                // holding the serialized result.
                var data = new Dictionary<string, OnReceivedReadingResultArgs> { { "MeterData", arg } };
                var serializedData = JsonConvert.SerializeObject(data);
                var script = "syrilio.namespace.getMeterData(" + serializedData + ")";
                this.InjectJavaScript(script);
            }
            catch (Exception e)
            {
            }
            finally
            {
                // Runs even if serialization or injection fails, so the subscriptions never
                // outlive one reading.
                MessagingCenter.Unsubscribe<IMobileService, OnReceivedReadingResultArgs>(this, "ReceivedReadingResult");
                MessagingCenter.Unsubscribe<IMobileService, OnReceivedReadingResultArgs>(this, "OnAbortedReadingResult");
            }

        }

        private void ShowPdf(string requestUrl)
        {
            // The rest of the URL after the PDF marker is handed to the native viewer.
            string url = requestUrl.Replace(WebActionConstants.PDF, string.Empty);
            DependencyService.Get<IMobileService>().ShowPdf(this, url);
        }

        public async Task InjectAccessTokenAsync(AuthService.AuthType type)
        {
            RequestAccessTokenResponse requestAccessTokenResponse = null;
            try
            {
                IAuthenticatorService authenticatorService;
                // TK and MOFU have their own authenticator services. Every other type, including
                // E, uses the energy service.
                switch (type)
                {
                    case AuthService.AuthType.TK:
                        authenticatorService = DependencyService.Get<TKAuthenticatorService>();
                        break;
                    case AuthService.AuthType.MOFU:
                        authenticatorService = DependencyService.Get<MofuAuthenticatorService>();
                        break;
                    default:
                        authenticatorService = DependencyService.Get<EAuthenticatorService>();
                        break;
                }

                string accessToken = await authenticatorService.GetOAuthAccessTokenAsync();
                if (type != AuthService.AuthType.E)
                {
                    // A token gives a logged-in response carrying its expiry. Without a token, TK
                    // falls back to the web page's own login object, and MOFU gets a logged-out
                    // response.
                    if (accessToken != null)
                    {
                        string expireValue = await authenticatorService.GetExpiresAsync();
                        requestAccessTokenResponse = new RequestAccessTokenResponse(true, accessToken, type, expireValue);
                    }
                    else if (type == AuthService.AuthType.TK)
                    {
                        // Caches the localStorage TK object only when no cached object exists yet
                        // and the stored value reports isLoggedIn true.
                        if (Application.Current.Properties["TkAuthenticationObject"].ToString() == "")
                        {
                            string value = await WebViewControl.GetLocalStorage("authenticationObjectTelecommunications");
                            if (value != null && (value.Contains(@"""isLoggedIn"":true") || value.Contains(@"\""isLoggedIn\"":true")))
                            {
                                Application.Current.Properties["TkAuthenticationObject"] = value;
                                Application.Current.Properties["TkIsLoggedIn"] = true;
                            }
                        }
                    }
                    else
                    {
                        requestAccessTokenResponse = new RequestAccessTokenResponse(false, null, type, null);
                    }
                }
                else
                {
                    // For E no response object is built; only EnergyIsLoggedIn can change here,
                    // and it is only ever set to true on this path.
                    string value = await WebViewControl.GetLocalStorage("authenticationObjectEnergy");
                    if (value != null)
                    {
                        if (value.Contains(@"""isLoggedIn"":true") || value.Contains(@"\""isLoggedIn\"":true"))
                        {
                            Application.Current.Properties["EnergyIsLoggedIn"] = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
            }

            // On the TK page, a cached TK object is injected as raw text, not reserialized. After
            // one second, ForceReload marks a reload for the next Load instead of reloading right
            // away.
            if (Type == WebContainerPageType.TK && type == AuthService.AuthType.TK && Application.Current.Properties["TkAuthenticationObject"].ToString() != "")
            {
                var responseData = Application.Current.Properties["TkAuthenticationObject"].ToString();
                var scriptTK = "syrilio.namespace.authenticationObject(" + responseData + ")";
                InjectJavaScript(scriptTK);
                await Task.Delay(1000);
                ForceReload();
            }
            else
            {
                // When the response is still null, for E, for TK without a cache, or after a
                // caught exception, SerializeObject returns "null", so the page receives
                // authenticationObject(null).
                var responseData = JsonConvert.SerializeObject(requestAccessTokenResponse);

                var script = "syrilio.namespace.authenticationObject(" + responseData + ")";

                this.InjectJavaScript(script);

                if (requestAccessTokenResponse != null)
                {
                    if (requestAccessTokenResponse.type == "tk" && requestAccessTokenResponse.isLoggedIn == true)
                    {
                        Application.Current.Properties["TkIsLoggedIn"] = true;
                    }
                }
            }

            // Saved on every path, including after an exception inside the try.
            await Application.Current.SavePropertiesAsync();
        }

        /// <summary>
        /// Declared async void, so callers such as Reload and OnAppearing continue without waiting
        /// for the token injections below.
        /// </summary>
        public async void Load()
        {

            // A pending reload first removes the web login objects for each portal flagged for
            // logout, before any new token is injected.
            if (ShouldReload)
            {
                var tkIsLoggedIn = Application.Current.Properties["TkIsLoggedIn"].ToString();
                if (LogoutEnergy)
                {
                    InjectJavaScript("localStorage.removeItem('authenticationObjectEnergy');");
                    Application.Current.Properties["EnergyIsLoggedIn"] = false;
                    await Application.Current.SavePropertiesAsync();
                    // Waits one second awaited and one second blocking before leaving the energy
                    // page through its logout URL.
                    await Task.Delay(1000);
                    Task.Delay(1000).Wait();
                    if (Device.RuntimePlatform == Device.iOS && Type == WebContainerPageType.E)
                    {


                        WebViewControl.Url = Constants.ENERGY_LOGOUT_URL;
                    }
                    else if (Device.RuntimePlatform == Device.Android && Type == WebContainerPageType.E)
                    {
                        InjectJavaScript("location.href = \"" + Constants.ENERGY_LOGOUT_URL + "\";");
                        Task.Delay(1000).Wait();
                    }

                }

                // The TK object is also cleared when TK is recorded as logged out, even without a
                // logout flag.
                if (LogoutFonDsl || tkIsLoggedIn == "False")
                {
                    InjectJavaScript("localStorage.removeItem('authenticationObjectTelecommunications');");
                    Application.Current.Properties["TkAuthenticationObject"] = "";
                    Application.Current.Properties["TkIsLoggedIn"] = false;
                    await Application.Current.SavePropertiesAsync();
                }
                if (LogoutMofu)
                {
                    InjectJavaScript("localStorage.removeItem('authenticationObjectMobileCommunications');");
                }
            }


            // Each portal type receives its own token. The dashboard receives all three in the
            // order E, MOFU, TK.
            if (Type == WebContainerPageType.E)
            {
                await InjectAccessTokenAsync(AuthService.AuthType.E);
                if (Application.Current.Properties["TkIsLoggedIn"].ToString() == "False")
                {
                    InjectJavaScript("localStorage.removeItem('authenticationObjectTelecommunications');");
                }
            }
            else if (Type == WebContainerPageType.MOFU)
            {
                await InjectAccessTokenAsync(AuthService.AuthType.MOFU);
            }
            else if (Type == WebContainerPageType.TK)
            {
                await InjectAccessTokenAsync(AuthService.AuthType.TK);
            }
            else if (Type == WebContainerPageType.DASHBOARD)
            {
                await InjectAccessTokenAsync(AuthService.AuthType.E);
                await InjectAccessTokenAsync(AuthService.AuthType.MOFU);
                await InjectAccessTokenAsync(AuthService.AuthType.TK);
            }

            // When the view has already loaded and no reload is pending, it is only shown.
            // Otherwise the spinner is shown and the control reloads.
            if (WebViewControl.LoadingFinished && ShouldReload == false)
            {
                WebViewControl.Show();
            }
            else
            {
                WebViewControl.Hide();
                ActivityIndicator.Play();
                ActivityIndicator.IsVisible = true;
                LoadingContainer.IsVisible = true;
                WebViewControl.Load(ShouldReload);
                // The reset comes after the Load call. Because the logout flags are static,
                // clearing them here also clears them for every other instance.
                ShouldReload = false;
                Application.Current.Properties["ShouldReload"] = false;
                LogoutMofu = false;
                LogoutFonDsl = false;
                LogoutEnergy = false;
            }
        }

        /// <summary>
        /// Swaps the web view for ErrorView, whose retry button calls Reload.
        /// </summary>
        private void WebViewControl_OnNavigationErrorHandler(object sender, EventArgs e)
        {
            WebViewControl.Hide();
            ErrorView.IsVisible = true;
            LoadingContainer.IsVisible = false;
            ActivityIndicator.Pause();
        }

        /// <summary>
        /// Sets the flag first so that Load takes its reload branch and clears the flagged logins.
        /// </summary>
        public void Reload()
        {
            ShouldReload = true;
            ErrorView.IsVisible = false;
            LoadingContainer.IsVisible = true;
            ActivityIndicator.Play();
            Load();
        }

        /// <summary>
        /// The IRefreshable entry point, which runs the same path as the error view's retry button.
        /// </summary>
        public void Refresh()
        {
            Reload();
        }

        /// <summary>
        /// Only marks the logout; the next Load with a pending reload on any instance removes the
        /// stored object.
        /// </summary>
        public static void SetLogoutMofu()
        {
            LogoutMofu = true;
        }

        public static void SetLogoutFonDsl()
        {
            LogoutFonDsl = true;
        }

        public static void SetLogoutEnergy()
        {
            LogoutEnergy = true;
        }

        /// <summary>
        /// Only sets flags, both the instance flag and the persisted "ShouldReload" property. The
        /// actual reload happens in a later Load, and on Android the persisted value also sends the
        /// energy page to its logout URL on appearing.
        /// </summary>
        public void ForceReload()
        {
            ShouldReload = true;
            Application.Current.Properties["ShouldReload"] = true;

        }
    }
}
