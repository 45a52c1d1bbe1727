/*
 * Computes the 32-bit FNV-1a hash of a string's UTF-16 chars, returning 0 for null and the offset
 * basis for an empty string.
 */
using System.Windows.Forms;

namespace Configuration
{
    internal sealed class Fnv1aHash
    {
        internal static uint ComputeHash(string path)
        {
            uint hash = 0;
            if (path != null)
            {
                hash = 2166136261;
                for (int i = 0; i < path.Length; i++)
                {
                    // Each char is XORed into the hash before multiplying by the FNV prime, and
                    // uint arithmetic wraps modulo 2^32.
                    hash = (path[i] ^ hash) * 16777619;
                }
            }
            return hash;
        }
    }
}
