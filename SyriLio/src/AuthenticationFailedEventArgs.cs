/*
 * Carries the exception behind a failed sign-in to AuthenticationFailed subscribers.
 */
using System;
using Xamarin.Auth;

namespace SyriLio
{
    /// <summary>
    /// Event args that indicate authentication failures and providing details for abstraction.
    /// Usually contains the <see cref="Cause"/> parameter for the expception.
    /// </summary>
    public class AuthenticationFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once through the constructor; AuthenticatorService passes a new exception holding
        /// only the generic error text.
        /// </summary>
        public Exception Cause { get; private set; }

        public AuthenticationFailedEventArgs(Exception cause)
        {
            Cause = cause;
        }
    }
}
