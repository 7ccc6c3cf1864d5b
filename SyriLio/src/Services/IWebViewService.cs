/*
 * Holds assignable callbacks for native posts and errors, with methods that post them.
 */
using System;

namespace SyriLio.Services
{
    public interface IWebViewService
    {
        Action<PostNativeArgs> OnNative { get; set; }
        Action OnError { get; set; }

        void PostNative(string url);
        void PostError();
    }
}
