/*
 * Decrypts a Base64 string whose first 16 bytes are the AES IV and whose remaining bytes are the
 * ciphertext, using the class key and the Aes defaults (CBC, PKCS7 padding), and reads the
 * plaintext back as UTF-8 text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Belsator.Assistent2.Utilities
{
    /// <summary>
    /// The class implements an algorithm for data decrypting.
    /// </summary>
    internal class AesEncryption
    {
        static readonly string Key = "AES_KEY_PLACEHOLDER";

        /// <summary>
        /// Decrypt base64 string to string.
        /// </summary>
        /// <param name="cipherText">String to decrypt</param>
        /// <returns></returns>
        public static string Decrypt(string cipherText)
        {
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            byte[] IV = new byte[16];
            // Input shorter than 16 bytes gives a negative length here and throws.
            byte[] cipher = new byte[cipherBytes.Length - IV.Length];

            Array.Copy(cipherBytes, 0, IV, 0, IV.Length);
            Array.Copy(cipherBytes, IV.Length, cipher, 0, cipher.Length);

            using (Aes aes = Aes.Create())
            {
                // The key string is space-padded or cut to 32 characters, which gives a 32-byte
                // AES-256 key when every character is single-byte in UTF-8.
                aes.Key = Encoding.UTF8.GetBytes(Key.PadRight(32).Substring(0, 32));
                aes.IV = IV;

                using (ICryptoTransform decry = aes.CreateDecryptor())
                using (MemoryStream ms = new MemoryStream(cipher))
                using (CryptoStream cs = new CryptoStream(ms, decry, CryptoStreamMode.Read))
                using (StreamReader sr = new StreamReader(cs))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
