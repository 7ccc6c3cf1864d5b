/*
 * Registers this Android implementation with the Xamarin.Forms dependency service, so shared code
 * asking for IAuthenticationUIService gets this class. The overload without a Touch ID flag passes
 * the auth type, the Forms context and the dismiss handler to IntentUtil.GoToLoginUser to start
 * the login screen.
 */
[assembly: Xamarin.Forms.Dependency(typeof(SyriLio.Droid.AuthenticationUIService))]

namespace SyriLio.Droid
{
	using SyriLio.Resources;
	using Xamarin.Forms;

    using System;
    using System.Threading.Tasks;
    using SyriLio.Droid.Util;
    using SyriLio.Services.AuthService;

    public class AuthenticationUIService : IAuthenticationUIService
	{
        public event IAuthenticationUIFailedHandler AuthenticationUIFailed;

        public Task<bool> PresentAuthenticationUIAsync(AuthType type, ContentPage presentingContentPage, EventHandler dismissHandler, bool askForTouchId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> PresentAuthenticationUIAsync(AuthType type, ContentPage presentingContentPage, EventHandler dismissHandler)
        {
            // The task is completed with true right after the login screen is started, so awaiting
            // it returns at once rather than when the login ends. Callers learn that the login has
            // finished only through dismissHandler.
            var source = new TaskCompletionSource<bool>();

            IntentUtil.GoToLoginUser(type, Forms.Context, dismissHandler);

            source.SetResult(true);
            return source.Task;
        }

        public Task<bool> PresentAuthenticationUIForRevalidationAsync(AuthType type, ContentPage presentingContentPage)
        {
            throw new NotImplementedException();
        }
    }
}
