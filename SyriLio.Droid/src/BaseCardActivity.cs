/*
 * Base activity for card-style screens. It inflates a shared layout with a title, two optional
 * image buttons and a container that holds one fragment at a time. Subclasses swap content with
 * SetFragment, set the header through Title or SetTitle, and attach button behaviour with
 * SetLeftAction or SetRightAction. Those methods store a callback that the click handlers, wired
 * once in OnCreate, look up at click time. Entry and exit play slide animations.
 */
namespace SyriLio.Droid
{
	using Android.App;
	using Android.OS;
	using Android.Widget;

	using SyriLio.Core;
	using SyriLio.Droid.Util;

	using Android.Support.V7.App;
	using Android.Support.V7.Widget;

	[Activity(Theme = "@style/CardActivity")]
	public class BaseCardActivity : AppCompatActivity
	{
		protected FrameLayout fragmentContainer;

		protected StyleTextView title;

		protected ImageView leftButton;

		protected ImageView rightButton;

		private System.Action leftAction;

		private System.Action rightAction;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			// Set before base.OnCreate so the slide-in plays as this activity enters.
			this.OverridePendingTransition (Resource.Animation.activity_slide_left_to_center, 0);

			base.OnCreate (savedInstanceState);
            this.SetContentView(Resource.Layout.activity_card);

            this.fragmentContainer = this.FindViewById<FrameLayout>(Resource.Id.fragment_container);

			this.title = this.FindViewById<StyleTextView> (Resource.Id.title);

			this.leftButton = this.FindViewById<ImageView> (Resource.Id.button_left);

			this.rightButton = this.FindViewById<ImageView> (Resource.Id.button_right);

			// Each handler reads the current action field when clicked, so setting or removing an
			// action only swaps the field. A click while no action is set does nothing.
			this.leftButton.Click += (sender, args) => {
				if (this.leftAction != null)
				{
					this.leftAction.Invoke();
				}
			};

			this.rightButton.Click += (sender, args) => {
				if (this.rightAction != null)
				{
					this.rightAction.Invoke();
				}
			};

			this.title.ApplyStyle(SyriLio.Core.Theme.Common.CardHeadlineText);
		}

		public override void Finish ()
		{
			// Hides the keyboard before finishing. The exit animation is set after base.Finish so
			// that it applies to the closing transition.
			SoftKeyboardUtil.HideSoftKeyboard (this.FindViewById (Android.Resource.Id.Content));
			base.Finish ();

			this.OverridePendingTransition (0, Resource.Animation.activity_slide_center_to_left);
		}

		protected void SetFragment (Fragment fragment)
        {
            var fm = this.FragmentManager;
			var transaction = fm.BeginTransaction ();
			// Replace removes whatever fragment is already in the container, so only the latest
			// one stays. Commit is asynchronous, so the fragment is not attached when this method
			// returns.
			transaction.Replace (Resource.Id.fragment_container, fragment);
			transaction.Commit ();
		}

		public override void SetTitle (int titleId)
        {
			base.SetTitle (titleId);
            this.title.SetText(titleId);
		}

		public string Title {
			get {
				return this.title.Text;
			}
			set {
				this.title.Text = value;
			}
		}

		protected void SetLeftAction (int imageResourceId, System.Action clickAction)
        {
			this.leftButton.SetImageResource (imageResourceId);
			this.leftButton.Visibility = Android.Views.ViewStates.Visible;
			this.leftAction = clickAction;
		}

		protected void RemoveLeftAction () {
            // Invisible rather than Gone, so the button keeps its space and the title does not
            // shift.
            this.leftButton.Visibility = Android.Views.ViewStates.Invisible;
            this.leftAction = null;
		}

		protected void SetRightAction (int imageResourceId, System.Action clickAction)
        {
			this.rightButton.SetImageResource (imageResourceId);
			this.rightButton.Visibility = Android.Views.ViewStates.Visible;
			this.rightAction = clickAction;
		}

		protected void RemoveRightAction () {
            this.rightButton.Visibility = Android.Views.ViewStates.Invisible;
            this.rightAction = null;
		}
	}
}
