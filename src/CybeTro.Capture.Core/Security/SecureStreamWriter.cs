/*
 * Encrypting write-only stream over input using Rijndael with PKCS7 padding; its IV matches
 * SecureStreamReader's, so its output decrypts there with the same key.
 */
using System.IO;
using System.Security.Cryptography;

namespace CybeTro.Capture.Core.Security
{
    public class SecureStreamWriter : CryptoStream
    {
        private static readonly byte[] _vector = new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d, 0x0e, 0x0f };

        public SecureStreamWriter(Stream input, byte[] key)
            : base(input, new RijndaelManaged() { Padding = PaddingMode.PKCS7 }.CreateEncryptor(key, _vector), CryptoStreamMode.Write)
        {	        
        }
    }
}
