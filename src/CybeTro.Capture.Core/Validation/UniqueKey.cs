using System;
using System.Security.Cryptography;
using System.Text;

namespace CybeTro.Capture.Core.Validation
{
    /// <summary>
    /// Unique keys for UNIQUEKEY indexes.
    /// </summary>
    public static class UniqueKey
    {
        /// <summary>
        /// Encodes the text as the 40 hexadecimal digits of its SHA-1 hash.
        /// </summary>
        public static string Encode(string text)
        {
            using (SHA1 sha1 = SHA1.Create())
            {
                byte[] hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
