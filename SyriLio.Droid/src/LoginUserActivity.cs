using System;
using Android.App;
using Android.Content;
using Android.OS;
using SyriLio.Services.AuthService;
using Xamarin.Auth;
using DependencyService = Xamarin.Forms.DependencyService;

namespace SyriLio.Droid
{
    /// <summary>
    /// The login card of one kind of account (TK, E or Mofu): runs the kind's OAuth2 authenticator in the browser
    /// and closes once it has completed.
    /// </summary>
    [Activity(Theme = "@style/CardActivity")]
    public class LoginUserActivity : BaseCardActivity
    {
        public const string AUTH_TYPE = "auth_type";

        /// <summary>
        /// Called after the login has completed; kept here, as an intent cannot carry it.
        /// </summary>
        public static EventHandler DismissHandler;

        public static Intent NewIntent(Context context, AuthType type)
        {
            var intent = new Intent(context, typeof(LoginUserActivity));
            intent.PutExtra(AUTH_TYPE, (int)type);
            return intent;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            IAuthenticatorService service;
            switch ((AuthType)Intent.GetIntExtra(AUTH_TYPE, (int)AuthType.E))
            {
                case AuthType.TK:
                    service = DependencyService.Get<TKAuthenticatorService>();
                    break;
                case AuthType.MOFU:
                    service = DependencyService.Get<MofuAuthenticatorService>();
                    break;
                default:
                    service = DependencyService.Get<EAuthenticatorService>();
                    break;
            }

            var authenticator = service.GetOAuth2Authenticator();
            var dismissHandler = DismissHandler;
            DismissHandler = null;
            Title = authenticator.Title;
            authenticator.Completed += (sender, args) => RunOnUiThread(() =>
            {
                Finish();
                dismissHandler?.Invoke(this, args);
            });
            StartActivity(authenticator.GetUI(this));
        }
    }
}
