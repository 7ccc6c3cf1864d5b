namespace SyriLio.Droid
{
    /// <summary>
    /// Carries a .NET object where Android wants a Java.Lang.Object (adapter items, filter results).
    /// </summary>
    public class JavaObjectWrapper<T> : Java.Lang.Object
    {
        public T Obj { get; set; }
    }

    public static class JavaObjectExtensions
    {
        public static Java.Lang.Object ToJavaObject<T>(this T obj)
        {
            return new JavaObjectWrapper<T> { Obj = obj };
        }

        public static T ToNetObject<T>(this Java.Lang.Object obj)
        {
            return ((JavaObjectWrapper<T>)obj).Obj;
        }
    }
}
