// Replacement of outside code: Norrovia.Security.SystemTools.Crypto, with the one member that the
// connector test tool calls.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Norrovia.Security.SystemTools
{
    public static class Crypto
    {
        private static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("Norrovia.Security.SystemTools.Crypto"));

        /// <summary>
        /// Encrypts the text with AES under a fixed key and IV and returns it as Base64, so the
        /// same text always gives the same result.
        /// </summary>
        public static string Encrypt(string text)
        {
            using (var aes = Aes.Create())
            using (var encryptor = aes.CreateEncryptor(Key, new byte[16]))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }
    }
}
