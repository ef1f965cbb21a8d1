/*
 * Encrypts and decrypts text with AES, keyed by the SHA-256 hash of the CryptoKey setting, so a
 * passphrase of any length gives a 32-byte AES-256 key. EncryptString puts a fresh random IV
 * before the cipher text and Base64-encodes both. DecryptString splits that layout apart again, so
 * the two methods must agree on the layout and on the setting's value.
 */
using System;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CryptoLib
{
    /// <summary>
    /// AES encryption of texts with the key of the CryptoKey setting; the random IV leads the Base64 cipher text
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Recomputed on each access. A missing CryptoKey setting makes Encoding.GetBytes throw
        /// ArgumentNullException before any cipher work.
        /// </summary>
        private static byte[] Key
        {
            get
            {
                using (SHA256 sha = SHA256.Create())
                {
                    return sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["CryptoKey"]));
                }
            }
        }

        public static string EncryptString(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // A new IV per call makes equal plain texts encrypt to different outputs, so the
                // IV has to travel with the cipher text.
                aes.GenerateIV();
                using (MemoryStream stream = new MemoryStream())
                {
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    // Disposing the CryptoStream at the end of this block flushes the final padded
                    // block, so the ToArray call must come after the block closes.
                    using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(bytes, 0, bytes.Length);
                    }
                    // Example: 5 UTF-8 bytes pad to 16; with the 16-byte IV that makes 32 bytes,
                    // or 44 Base64 characters.
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        public static string DecryptString(string cipherText)
        {
            byte[] bytes = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = Key;
                // BlockSize is 128 bits, so the first 16 decoded bytes are taken as the IV.
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // Decrypts everything after the IV. A wrong key or altered input normally
                    // fails the padding check and throws CryptographicException.
                    byte[] plain = decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }
    }
}
