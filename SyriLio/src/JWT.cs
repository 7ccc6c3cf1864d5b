/*
 * Splits a compact token into its dot-separated parts and converts between base64url text and
 * bytes. Compact.Parse decodes each segment into a Part, which exposes the raw bytes or their
 * UTF-8 text. Serialize reverses this by encoding each Part and joining the results with dots.
 * Ensure groups argument checks that throw ArgumentException.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Text;

namespace SyriLio
{
    // Removed the signing logic since we're not signing any new tokens.
    // Also we're dropping any offline-signature verification steps,
    // as we're relying on it's already verified source (the provider).
    // If you're reusing this code make sure you're in control of the content you're putting into this.

    public static class JWT
    {
        /// <summary>
        /// Returns the payload (the second part) of a compact token as JSON text.
        /// </summary>
        public static string Decode(string token)
        {
            return Compact.Parse(token)[1].Utf8;
        }
    }

    internal static class Compact
    {
        /// <summary>
        /// Every segment is decoded, the last one included. A segment whose length leaves a
        /// remainder of 1 mod 4 makes Base64Url.Decode throw, so one malformed part fails the whole
        /// parse. A string without dots yields a single part.
        /// </summary>
        public static Part[] Parse(string token)
        {
            var parts = token.Split('.');
            var decodedParts = new Part[parts.Length];
            for (var i = 0; i < parts.Length; i++)
            {
                decodedParts[i] = new Part(Base64Url.Decode(parts[i]));
            }
            return decodedParts;
        }

        /// <summary>
        /// Each encoded part is followed by a dot and the final dot is then removed, so three parts
        /// give "a.b.c".
        /// </summary>
        public static string Serialize(params Part[] parts)
        {
            var builder = new StringBuilder();
            foreach (var part in parts)
            {
                builder.Append(Base64Url.Encode(part.Bytes))
                       .Append(".");
            }
            builder.Remove(builder.Length - 1, 1);
            return builder.ToString();
        }
    }

    internal sealed class Part
    {
        /// <summary>
        /// Holds the array passed in without copying it, so later changes to that array show
        /// through Bytes and Utf8.
        /// </summary>
        private byte[] _bytes;

        /// <summary>
        /// Stores the text as UTF-8 bytes, which Utf8 turns back into the same text.
        /// </summary>
        public static Part New(string data)
        {
            return new Part(Encoding.UTF8.GetBytes(data));
        }

        public Part([ReadOnlyArrayAttribute] byte[] bytes)
        {
            _bytes = bytes;
        }

        public byte[] Bytes
        {
            get { return _bytes; }
        }

        public string Utf8
        {
            get { return Encoding.UTF8.GetString(_bytes, 0, _bytes.Length); }
        }
    }

    // Everything that's encrypting is removed, we're also removing the need for any external cryptography assemblies.
    public sealed class Base64Url
    {
        /// <summary>
        /// Encodes to a base64url string.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>a base64 (RFC4648) string.</returns>
        public static string Encode([ReadOnlyArrayAttribute] byte[] input)
        {
            // Example: the single byte 0xFF is "/w==" in standard base64, which becomes "_w" once
            // the padding is dropped and the characters are swapped.
            return Convert.ToBase64String(input)
                          .Split('=')[0]         // Remove any trailing"="s
                          .Replace('+', '-')     // 62nd char of encoding
                          .Replace('/', '_');    // 63rd char of encoding
        }

        /// <summary>
        /// Decodes from a base64Url encoded string.
        /// See: <a href="http://tools.ietf.org/html/rfc4648#section-5">RFC 4648</a>
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The decoded output.</returns>
        public static byte[] Decode(string input)
        {
            var output = input;
            // Undoes Encode's character swap before the padding is restored.
            output = output.Replace('-', '+'); // 62nd char of encoding
            output = output.Replace('_', '/'); // 63rd char of encoding

            // The unpadded length mod 4 tells how much padding is missing: a remainder of 2 needs
            // "==", 3 needs "=" and 0 needs none. A remainder of 1 cannot come from any byte
            // sequence and is rejected. Example: "_w" becomes "/w==" and decodes to 0xFF.
            switch (output.Length % 4)
            {
                case 0:
                    break;
                case 2:
                    output += "==";
                    break;
                case 3:
                    output += "=";
                    break;
                default:
                    throw new Exception(
                        "Illegal base64url string!");
            }

            return Convert.FromBase64String(output);
        }
    }

    /// <summary>
    /// Each check throws ArgumentException when its condition fails and returns normally otherwise;
    /// most of them build the message from msg and args through string.Format.
    /// </summary>
    internal class Ensure
    {
        public static void IsNull(object key, string msg, params object[] args)
        {
            if (key != null)
            {
                throw new ArgumentException(msg);
            }
        }

        public static void Divisible(int arg, int divisor, string msg, params object[] args)
        {
            if (arg % divisor != 0)
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }

        public static void BitSize(byte[] array, uint expectedSize, string msg, params object[] args)
        {
            // Compares in bits: a 32-byte array passes for an expectedSize of 256.
            if (expectedSize != array.Length * 8)
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }

        public static void IsEmpty(byte[] arr, string msg, params object[] args)
        {
            if (arr.Length != 0)
            {
                throw new ArgumentException(msg);
            }
        }

        /// <summary>
        /// Returns obj cast to T on success, so the check and the cast happen in one call.
        /// </summary>
        public static T Type<T>(object obj, string msg, params object[] args)
        {
            if (!(obj is T))
            {
                throw new ArgumentException(string.Format(msg, args));
            }

            return (T)obj;
        }

        public static void IsNotEmpty(string arg, string msg, params object[] args)
        {
            // Null, empty and whitespace-only strings all fail.
            if (string.IsNullOrWhiteSpace(arg))
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }

        public static void SameSize(byte[] left, byte[] right, string msg, params object[] args)
        {
            if (left.Length != right.Length)
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }

        public static void MaxValue(int arg, long max, string msg, params object[] args)
        {
            // An arg equal to max passes; only larger values throw.
            if (arg > max)
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }

        public static void MinValue(int arg, int min, string msg, params object[] args)
        {
            // An arg equal to min passes; only smaller values throw.
            if (arg < min)
            {
                throw new ArgumentException(string.Format(msg, args));
            }
        }
    }
}
