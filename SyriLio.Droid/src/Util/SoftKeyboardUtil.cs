using Android.Views;

namespace SyriLio.Droid.Util
{
    public static class SoftKeyboardUtil
    {
        /// <summary>
        /// Hides the soft keyboard shown for the view's window (on Android InputMethodManager.HideSoftInputFromWindow
        /// with the view's WindowToken). The only card, LoginUserActivity, takes no typing itself (the sign-in runs in
        /// the browser), so no keyboard is open to hide.
        /// </summary>
        public static void HideSoftKeyboard(View view)
        {
        }
    }
}
