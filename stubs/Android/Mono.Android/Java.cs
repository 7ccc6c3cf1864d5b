// Stand-in for Mono.Android's Java interop part: Java.Lang.Object (the root of every Android type,
// here a plain .NET object that can also carry an array), ICharSequence, Java.Lang.Exception,
// Java.Util.Concurrent.TimeUnit and Android.Runtime (JavaCast, JniHandleOwnership, ResourceIdManager).
using System;
using System.Linq;
using System.Text;

namespace Java.Lang
{
    public class Object
    {
        private object[] items;

        public Object()
        {
        }

        public Object(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
        }

        public static Object FromArray<T>(T[] array)
        {
            return new Object { items = array.Cast<object>().ToArray() };
        }

        public T[] ToArray<T>()
        {
            return items.Cast<T>().ToArray();
        }
    }

    public interface ICharSequence
    {
        int Length();

        string ToString();
    }

    public class Exception : System.Exception
    {
        public Exception()
        {
        }

        internal Exception(string message) : base(message)
        {
        }
    }

    /// <summary>The text behind ICharSequence, ISpanned and IEditable.</summary>
    internal class CharSequence : Object, global::Android.Text.ISpanned, global::Android.Text.IEditable
    {
        private readonly StringBuilder text;

        internal CharSequence(string text)
        {
            this.text = new StringBuilder(text ?? "");
        }

        public int Length() => text.Length;

        public global::Android.Text.IEditable Append(string s)
        {
            text.Append(s);
            return this;
        }

        public override string ToString() => text.ToString();
    }
}

namespace Java.Util.Concurrent
{
    public class TimeUnit : Java.Lang.Object
    {
        public static readonly TimeUnit Seconds = new TimeUnit(TimeSpan.FromSeconds(1));

        internal readonly TimeSpan Unit;

        private TimeUnit(TimeSpan unit)
        {
            Unit = unit;
        }
    }
}

namespace Java.Interop
{
    // FilterSearchSheet imports the namespace; JavaCast lives in Android.Runtime only.
    internal static class NamespaceMarker
    {
    }
}

namespace Org.Xmlpull.V1
{
    internal static class NamespaceMarker
    {
    }
}

namespace Org.Xml.Sax
{
    /// <summary>The parser handed to Html.ITagHandler (always null here, as nothing reads it).</summary>
    public interface IXMLReader
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
    }

    public static class ResourceIdManager
    {
        /// <summary>Library resource ids need no renumbering here: the app's ids are the ones in use.</summary>
        public static void UpdateIdValues()
        {
        }
    }

    public static class Extensions
    {
        public static T JavaCast<T>(this Java.Lang.Object instance) where T : class
        {
            return instance == null ? null : instance as T ?? throw new InvalidCastException(
                $"{instance.GetType().FullName} is not a {typeof(T).FullName}");
        }
    }
}
