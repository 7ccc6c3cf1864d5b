using System;
using Android.Content;
using SyriLio.Services.AuthService;

namespace SyriLio.Droid.Util
{
    public static class IntentUtil
    {
        /// <summary>
        /// Opens the app of the package if it is installed, else its page in the store.
        /// </summary>
        public static void StartAppOrOpenPlaystore(Context context, string packageName)
        {
            var intent = context.PackageManager.GetLaunchIntentForPackage(packageName)
                ?? new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + packageName));
            context.StartActivity(intent);
        }

        /// <summary>
        /// Starts the login screen of the kind of account; dismissHandler is called once the login has completed.
        /// </summary>
        public static void GoToLoginUser(AuthType type, Context context, EventHandler dismissHandler)
        {
            LoginUserActivity.DismissHandler = dismissHandler;
            context.StartActivity(LoginUserActivity.NewIntent(context, type));
        }
    }
}
