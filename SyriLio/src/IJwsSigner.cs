/*
 * Signs and verifies byte input with a key of any type, under a named algorithm.
 */
using System.Runtime.InteropServices.WindowsRuntime;

namespace SyriLio
{
    public interface IJwsSigner
    {
        /// <summary>
        /// ReadOnlyArray marks the arrays as input-only for Windows Runtime interop.
        /// </summary>
        byte[] Sign([ReadOnlyArray] byte[] securedInput, object key);
        bool Verify([ReadOnlyArray] byte[] signature, [ReadOnlyArray] byte[] securedInput, object key);

        string Name { get; }
    }
}
