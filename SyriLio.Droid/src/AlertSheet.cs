using Android.App;
using Android.Views;
using Android.Widget;

namespace SyriLio.Droid
{
    /// <summary>
    /// A small alert laid over the activity's content: a header, a text and an OK button that closes it.
    /// </summary>
    public static class AlertSheet
    {
        /// <param name="cancelable">Whether a tap on the alert beside its button closes it as well.</param>
        public static void ShowAlertSheet(Activity activity, string header, string body, bool cancelable)
        {
            var content = activity.FindViewById<ViewGroup>(Android.Resource.Id.Content);
            var sheet = activity.LayoutInflater.Inflate(Resource.Layout.alert_sheet, content, false);
            sheet.FindViewById<StyleTextView>(Resource.Id.alertHeader).Configure(header, Core.Theme.Common.CardHeadlineText);
            sheet.FindViewById<StyleTextView>(Resource.Id.alertBody).Configure(body, Core.Theme.Move.MultilineText);
            sheet.FindViewById<Button>(Resource.Id.alertOk).Click += (sender, args) => content.RemoveView(sheet);
            if (cancelable)
            {
                sheet.Click += (sender, args) => content.RemoveView(sheet);
            }

            content.AddView(sheet);
        }
    }
}
