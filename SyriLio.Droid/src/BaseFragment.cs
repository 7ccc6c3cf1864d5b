/*
 * Base class for fragments that wraps each subclass's view in a shared layout with a loading
 * indicator and an error panel, and reports the screen to the analytics service on every resume.
 * OnCreateView builds that layout and caches its child views, so ShowNonModalLoading, HideError
 * and ShowError can only be called after it has run. Those helpers switch between three states by
 * visibility: loading, content, or error with a message chosen by ErrorTypes.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using SyriLio.Services;

namespace SyriLio.Droid
{
	public abstract class BaseFragment : Fragment, AnalyticsScreen
	{
		/// <summary>
		/// Selects the message ShowError puts into the error panel; only Error also shows the extra
		/// service text.
		/// </summary>
		public enum ErrorTypes
		{
			NetworkError,
			Error,
			AuthError,
			NoRegioData
		}

		private View progress;
		private View fragmentContent;
		private View error;
		private StyleTextView errorText;
		private StyleTextView serviceText;
		private ErrorTypes errorType;

		public abstract ScreenName ScreenName { get; }

		public override void OnResume ()
		{
			// The analytics service comes from the Xamarin.Forms dependency service, and the
			// fragment passes itself, so the reported screen is the subclass's ScreenName.
			IAnalyticsService analytics = Xamarin.Forms.DependencyService.Get<IAnalyticsService> ();
			analytics.EnterScreen (this);
			base.OnResume ();
		}

		public override void StartActivity (Intent intent)
		{
			base.StartActivity (intent);
			// Every activity started through this fragment uses the platform fade in and fade out
			// animations, which take effect because the override runs right after the start.
			this.Activity.OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
		}


		public abstract View OnCreateFragmentView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState);

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			ViewGroup root = (ViewGroup)inflater.Inflate (Resource.Layout.base_fragment, container, false);
			progress = root.FindViewById (Resource.Id.base_fragment_loading_progress);
			error = root.FindViewById (Resource.Id.base_fragment_error);

			var errorHeader = root.FindViewById<StyleTextView> (Resource.Id.errorHeader);
			errorHeader.Configure (SyriLio.Resources.StringResources.Sorry, SyriLio.Core.Theme.Move.Headline);
			serviceText = root.FindViewById<StyleTextView>(Resource.Id.errorService);
			serviceText.Configure(SyriLio.Resources.StringResources.ServiceInfoText, SyriLio.Core.Theme.Move.MultilineText);

			errorText = root.FindViewById<StyleTextView> (Resource.Id.errorDescription);
			errorText.ApplyStyle (SyriLio.Core.Theme.Move.MultilineText);

			// The subclass's view is appended to the base root, and this same view is what the
			// loading and error helpers show and hide.
			fragmentContent = OnCreateFragmentView (inflater, container, savedInstanceState);
			root.AddView (fragmentContent);
			return root;
		}

		public virtual void OnReloadClicked ()
		{
		}

		protected void ShowNonModalLoading (bool isLoading)
		{
			progress.Visibility = isLoading ? ViewStates.Visible : ViewStates.Gone;
			// Invisible rather than Gone keeps the content's space in the layout while the spinner
			// shows.
			fragmentContent.Visibility = isLoading ? ViewStates.Invisible : ViewStates.Visible;
			error.Visibility = ViewStates.Gone;
		}

		protected void HideError ()
		{
			progress.Visibility = ViewStates.Gone;
			fragmentContent.Visibility = ViewStates.Visible;
			error.Visibility = ViewStates.Gone;
		}

		protected void ShowError (ErrorTypes type, string errorMessage = null)
		{
			errorType = type;
			progress.Visibility = ViewStates.Gone;
			fragmentContent.Visibility = ViewStates.Gone;
			error.Visibility = ViewStates.Visible;
			// Only Error and NoRegioData show the caller's errorMessage; NetworkError and
			// AuthError use fixed resource strings.
			switch (type) {
			case ErrorTypes.NetworkError:
				serviceText.Visibility = ViewStates.Gone;
				errorText.Text = SyriLio.Resources.StringResources.NetworkError;
				break;
			case ErrorTypes.Error:
				serviceText.Visibility = ViewStates.Visible;
				errorText.Text = errorMessage;
				break;
			case ErrorTypes.AuthError:
				serviceText.Visibility = ViewStates.Gone;
				errorText.Text = SyriLio.Resources.StringResources.AuthenticationError;
				break;
			case ErrorTypes.NoRegioData:
				serviceText.Visibility = ViewStates.Gone;
				errorText.Text = errorMessage;
				break;

			}
		}
	}
}
