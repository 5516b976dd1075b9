using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Ralnozo
{
    /// <summary>
    /// Rijndael (AES) encryption of short texts such as passwords, as Base64; the key is derived
    /// from the pass phrase.
    /// </summary>
    public class cRijndael
    {
        private const string DefaultPassPhrase = "ENCRYPTION_KEY_PLACEHOLDER";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("Ralnozo.cRijndael");

        public static string Encrypt(string plainText, string passPhrase)
        {
            using (var aes = create(passPhrase))
            using (var encryptor = aes.CreateEncryptor())
            {
                byte[] input = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        public static string Decrypt(string cipherText)
        {
            return Decrypt(cipherText, DefaultPassPhrase);
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            using (var aes = create(passPhrase))
            using (var decryptor = aes.CreateDecryptor())
            {
                // Input that is not valid Base64 throws FormatException, which is not caught here.
                byte[] input = Convert.FromBase64String(cipherText);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static Aes create(string passPhrase)
        {
            var keyBytes = new Rfc2898DeriveBytes(passPhrase, Salt, 1000);
            var aes = Aes.Create();
            // Key and IV are read in this order from one derivation stream: the first 32 bytes
            // form the key (AES-256) and the next 16 form the IV. Swapping the two calls changes
            // both values, and texts encrypted earlier stop decrypting.
            aes.Key = keyBytes.GetBytes(32);
            aes.IV = keyBytes.GetBytes(16);
            return aes;
        }
    }
}
