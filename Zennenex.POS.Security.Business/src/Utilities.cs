/*
 * Turns strings into uppercase hex ciphertext with DES and back again, and the one-argument
 * overloads use a built-in key. UserService relies on Encrypt being deterministic to compare
 * stored passwords.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Zennenex.POS.Security.Business
{
    internal class Utilities
    {
        public static string Encrypt(string pToEncrypt)
        {
            return Encrypt(pToEncrypt, "<DESKEY>");
        }

        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
            // The key and IV are both the ASCII bytes of sKey. DES needs exactly 8 bytes, so a key
            // of any other length makes this assignment throw.
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);

            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two hex digits. With the default PKCS7 padding, a 5-byte input
                // fills one 8-byte block and yields 16 characters.
                ret.AppendFormat("{0:X2}", b);
            }

            return ret.ToString();
        }

        public static string Decrypt(string pToDecrypt)
        {
            return Decrypt(pToDecrypt, "<DESKEY>");
        }

        public static string Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];

            // Reads the input as hex pairs, and an odd trailing character is ignored.
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);

            try
            {
                // If the final block fails, the exception is dropped and the result is built from
                // whatever bytes had already reached the stream.
                cs.FlushFinalBlock();
            }
            catch (Exception)
            {
                cs = null;
            }
            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                ret.Append((char)b);
            }

            return ret.ToString();
        }
    }
}
