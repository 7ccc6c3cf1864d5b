/*
 * Extends the autocomplete text box so that an optional indicator view is shown while a filter
 * pass runs and hidden again once the filter reports its results.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace SyriLio.Droid
{
    public class AutoCompleteLoadingTextView : AutoCompleteTextView
    {
        /// <summary>
        /// Set from outside after construction. While it is null, filtering runs without toggling
        /// any view.
        /// </summary>
        public View LoadingIndicator;

        public AutoCompleteLoadingTextView(Context context) : base(context)
        {
        }

        public AutoCompleteLoadingTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AutoCompleteLoadingTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public AutoCompleteLoadingTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public AutoCompleteLoadingTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes, Android.Content.Res.Resources.Theme popupTheme) : base(context, attrs, defStyleAttr, defStyleRes, popupTheme)
        {
        }

        /// <summary>
        /// Hides with Invisible rather than Gone, so the indicator keeps its layout space and the
        /// surrounding views do not shift.
        /// </summary>
        public override void OnFilterComplete(int count)
        {
            if(LoadingIndicator != null)
                LoadingIndicator.Visibility = ViewStates.Invisible;
            base.OnFilterComplete(count);
        }

        protected override void PerformFiltering(ICharSequence text, int keyCode)
        {
            // The indicator is shown before the base call starts the filter, so it is visible for
            // the whole pass.
            if (LoadingIndicator != null)
                LoadingIndicator.Visibility = ViewStates.Visible;
            base.PerformFiltering(text, keyCode);
        }
    }
}
