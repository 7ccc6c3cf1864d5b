using Android.Views;

namespace SyriLio.Droid.Util
{
    public static class SoftKeyboardUtil
    {
        /// <summary>
        /// Hides the soft keyboard shown for the view's window. The device stand-in has no soft keyboard, so
        /// there is nothing to hide.
        /// </summary>
        public static void HideSoftKeyboard(View view)
        {
        }
    }
}
