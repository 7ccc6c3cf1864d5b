using System;
namespace SyriLio.Core
{
    public static class ExceptionExtensions
    {
        // Some platform API methods (e.g. native .NET API when sending HTTP requests on Windows platform) throw
        // a generic AggregateException instead of a more specific exception, such as a IOException. In order to
        // check for such exceptions, unpack them to get the inner exception.
        public static Exception UnpackAggregateException(this Exception ex)
        {
            if (ex is AggregateException)
            {
                return UnpackAggregateException(ex.InnerException);
            }

            return ex;
        }
    }
}
