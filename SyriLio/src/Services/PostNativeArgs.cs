namespace SyriLio.Services
{
    /// <summary>
    /// A link of a web portal that asks the app for a native action.
    /// </summary>
    public class PostNativeArgs
    {
        public string Url { get; }

        public PostNativeArgs(string url)
        {
            Url = url;
        }
    }
}
