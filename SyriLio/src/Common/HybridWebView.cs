/*
 * A view that carries a bindable Uri string and a single string callback. A caller registers the
 * callback, InvokeAction passes each non-null string to it, and Cleanup drops it so later calls do
 * nothing.
 */
using System;
using Xamarin.Forms;

namespace SyriLio.Common
{

    public class HybridWebView : View
    {
        /// <summary>
        /// Holds at most one callback, and RegisterAction replaces any earlier one.
        /// </summary>
        Action<string> action;

        public static readonly BindableProperty UriProperty = BindableProperty.Create(propertyName: "Uri",
                                                                                      returnType: typeof(string),
                                                                                      declaringType: typeof(HybridWebView),
                                                                                      defaultValue: default(string));

        public string Uri
        {
            get { return (string)GetValue(UriProperty); }
            set { SetValue(UriProperty, value); }
        }

        public void RegisterAction(Action<string> callback)
        {
            action = callback;
        }

        /// <summary>
        /// Cleanup this instance.
        /// </summary>
        public void Cleanup()
        {
            action = null;
        }

        public void InvokeAction(string data)
        {
            // An empty string is still passed on; only a null payload or a missing callback is
            // dropped silently.
            if (action == null || data == null)
            {
                return;
            }
            action.Invoke(data);
        }
    }
}
