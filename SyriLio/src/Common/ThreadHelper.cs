/*
 * Stores a thread id passed to Initialize and runs actions inline when the current managed thread
 * matches it, otherwise queues them onto the main thread.
 */
using System;

namespace SyriLio.Common
{
    public static class ThreadHelper
    {
        public static int MainThreadId { get; private set; }

        public static void Initialize(int mainThreadId)
        {
            MainThreadId = mainThreadId;
        }

        public static bool IsOnMainThread => Environment.CurrentManagedThreadId == MainThreadId;
        
        public static void RunOnMainThread(Action function)
        {
            // Inline execution finishes before this method returns, whereas the queued path only
            // schedules the action.
            if (IsOnMainThread)
            {
                function();
            }
            else
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(function);
            }
        }
    }
}
