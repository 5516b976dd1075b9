using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Zennenex.LicenseManager.Server.Utility
{
    public class DesCipher
    {
        /// <summary>
        /// Key and IV are both the ASCII bytes of sKey, which must be 8 characters for DES. The
        /// output is uppercase hex, two characters per byte. Example: 5 input bytes pad to one
        /// 8-byte block, which gives 16 hex characters.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider();
            Byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
            desCrypt.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            desCrypt.IV = ASCIIEncoding.ASCII.GetBytes(sKey);
            MemoryStream mStream = new MemoryStream();
            CryptoStream cryptStream = new CryptoStream(mStream, desCrypt.CreateEncryptor(), CryptoStreamMode.Write);
            cryptStream.Write(inputByteArray, 0, inputByteArray.Length);
            cryptStream.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            foreach (byte b in mStream.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }

            return ret.ToString();
        }

        public static string Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider desCrypt = new DESCryptoServiceProvider();
            // A trailing odd hex character is ignored. A non-hex pair throws FormatException,
            // which callers catch.
            byte[] inputByteArray = new byte[pToDecrypt.Length / 2];
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));
                inputByteArray[x] = (byte)i;
            }

            desCrypt.Key = ASCIIEncoding.ASCII.GetBytes(sKey);
            desCrypt.IV = ASCIIEncoding.ASCII.GetBytes(sKey);

            MemoryStream mStream = new MemoryStream();
            CryptoStream cryptStream = new CryptoStream(mStream, desCrypt.CreateDecryptor(), CryptoStreamMode.Write);
            cryptStream.Write(inputByteArray, 0, inputByteArray.Length);

            // A padding failure from a wrong key or damaged data is swallowed, and partial output
            // is returned. Callers must check the text themselves.
            try
            {
                cryptStream.FlushFinalBlock();
            }
            catch
            {
                cryptStream = null;
            }

            StringBuilder ret = new StringBuilder();

            foreach (byte b in mStream.ToArray())
            {
                // Each byte becomes one char, so non-ASCII text does not round-trip with Encrypt's
                // UTF-8.
                ret.Append((char)b);
            }

            return ret.ToString();
        }

        /// <summary>
        /// Inserts d's first 8 characters into e at positions 34, 21, 13, 8, 5, 3, 2, 1, each
        /// insert shifting later ones. e needs at least 34 characters.
        /// </summary>
        public static string ScrambleKey(string d, string e)
        {
            string result = e;
            int first;
            int second;
            int index;

            first = 34;
            second = 21;

            for (int i = 0; i < 8; i++)
            {
                result = result.Insert(first, d[i].ToString());
                index = first - second;
                first = second;
                second = index;
            }

            return result;
        }
    }
}
