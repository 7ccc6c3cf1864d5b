/*
 * Builds the shared Xamarin.Forms app. It records the UI thread id, gives missing persisted
 * properties default values, makes the Android window resize for the keyboard, and shows
 * MainTabbedPage inside a navigation page.
 */
using SyriLio.Common;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Application = Xamarin.Forms.Application;

namespace SyriLio
{
    public partial class App : Application
    {
        public static bool EnergyIsLoggedIn { get; set; }

        public App()
        {
            InitializeComponent();

            // The app is constructed in MainActivity.OnCreate, so this is the UI thread's id.
            ThreadHelper.Initialize(Thread.CurrentThread.ManagedThreadId);

            // A key is added only when it is absent, so values saved in an earlier run are kept.
            // Add would throw on an existing key.
            if (!(Application.Current.Properties.ContainsKey("TkAuthenticationObject")))
            {
                Application.Current.Properties.Add("TkAuthenticationObject", "");
            }
            if (!(Application.Current.Properties.ContainsKey("EnergyIsLoggedIn")))
            {
                Application.Current.Properties.Add("EnergyIsLoggedIn", false);
            }
            if (!(Application.Current.Properties.ContainsKey("TkIsLoggedIn")))
            {
                Application.Current.Properties.Add("TkIsLoggedIn", false);
            }

            if (!(Application.Current.Properties.ContainsKey("ShouldReload")))
            {
                Application.Current.Properties.Add("ShouldReload", false);
            }
            
            // With Resize, the window shrinks while the soft keyboard is open.
            Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
            

            MainPage = new NavigationPage(new MainTabbedPage());
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
