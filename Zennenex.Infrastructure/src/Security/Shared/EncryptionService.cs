using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace Zennenex.Infrastructure.Security.Shared
{
    /// <summary>
    /// Encrypts a secret with a key (AES, key and IV derived from the key), Base64 text out.
    /// </summary>
    public static class EncryptionService
    {
        public static string Encrypt(SecureString value, SecureString key)
        {
            byte[] input = Encoding.UTF8.GetBytes(ToPlain(value));
            using (var derived = new Rfc2898DeriveBytes(ToPlain(key), Encoding.UTF8.GetBytes("Zennenex.Key"), 1000))
            using (var aes = Aes.Create())
            {
                aes.Key = derived.GetBytes(32);
                aes.IV = derived.GetBytes(16);
                using (var encryptor = aes.CreateEncryptor())
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }

        private static string ToPlain(SecureString value)
        {
            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
