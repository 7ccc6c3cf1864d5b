/*
 * Shows an authentication screen for an AuthType over a presenting page, optionally with a dismiss
 * handler and a Touch ID prompt, or in a revalidation variant. Each call returns a bool task, and
 * failures are raised through AuthenticationUIFailed.
 */
using SyriLio.Services.AuthService;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SyriLio
{
    public delegate void IAuthenticationUIFailedHandler(object sender, AuthenticationFailedEventArgs e);
    
    public interface IAuthenticationUIService
    {
        Task<bool> PresentAuthenticationUIAsync(AuthType type, ContentPage presentingContentPage, EventHandler dismissHandler, bool askForTouchId);
        Task<bool> PresentAuthenticationUIAsync(AuthType type, ContentPage presentingContentPage, EventHandler dismissHandler);
        Task<bool> PresentAuthenticationUIForRevalidationAsync(AuthType type, ContentPage presentingContentPage);
        event IAuthenticationUIFailedHandler AuthenticationUIFailed;
    }
}
