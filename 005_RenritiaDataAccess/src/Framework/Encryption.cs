using System;
using System.Security.Cryptography;
using System.Text;

namespace Renritia.Framework
{
    /// <summary>
    /// Encrypts the user passwords kept in the profile database. It is reversible because the
    /// user screens show the administrator a user's password.
    /// </summary>
    public sealed class Encryption
    {
        private static readonly byte[] key = Encoding.ASCII.GetBytes("Renritia.Framework.Profile.Key!!");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("Renritia.User.IV");

        private Encryption()
        {
        }

        /// <summary>
        /// Returns the text encrypted, as base 64.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            using (Aes aes = Aes.Create())
            {
                using (ICryptoTransform encryptor = aes.CreateEncryptor(key, iv))
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
                }
            }
        }

        /// <summary>
        /// Returns the text that Encrypt turned into the given base 64.
        /// </summary>
        public static string Decrypt(string cipherText)
        {
            using (Aes aes = Aes.Create())
            {
                using (ICryptoTransform decryptor = aes.CreateDecryptor(key, iv))
                {
                    byte[] cipherBytes = Convert.FromBase64String(cipherText);
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
                }
            }
        }
    }
}
