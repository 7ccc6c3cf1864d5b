/*
 * An exception type whose three constructors only pass a message and an inner exception through to
 * Exception.
 */
using System;
namespace SyriLio.Exceptions
{
    public class ConnectionException : Exception
    {
        public ConnectionException() { }
        public ConnectionException(string message) : base(message) { }
        public ConnectionException(string message, Exception inner) : base(message, inner) { }
    }
}
