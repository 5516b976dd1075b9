/*
 * Provides DES string encryption with hex text output and the matching decryption. It also lists
 * the MAC addresses of IP-enabled network adapters through WMI. GetRegistryValue reads values from
 * a local-machine registry key whose path and value names are stored encrypted. That method uses
 * the one-argument Decrypt, with its built-in key, both to find the key and to decode the value it
 * reads.
 */
using System;
using System.Management;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace Ralnozo
{
    public class SecurityHelper
    {
        public static string Encrypt(string pToEncrypt)
        {
            return Encrypt(pToEncrypt, "CHANGEME");
        }

        public static string Encrypt(string pToEncrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
            // The key text serves as both key and IV; DES takes exactly 8 bytes, so the key must
            // be 8 ASCII characters or the assignment throws.
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                // Each ciphertext byte becomes two uppercase hex digits; a 5-byte input pads to
                // one 8-byte block and yields 16 characters.
                ret.AppendFormat("{0:X2}", b);
            }

            return ret.ToString();
        }

        public static string Decrypt(string pToDecrypt)
        {
            return Decrypt(pToDecrypt, "CHANGEME");
        }

        public static string Decrypt(string pToDecrypt, string sKey)
        {
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            byte[] inputByteArray = new byte[(pToDecrypt.Length / 2)];

            // Reads the hex two characters at a time; an odd trailing character is ignored and a
            // non-hex pair throws.
            for (int x = 0; x < pToDecrypt.Length / 2; x++)
            {
                int i = (Convert.ToInt32(pToDecrypt.Substring(x * 2, 2), 16));

                inputByteArray[x] = (byte)i;
            }

            des.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            des.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);

            try
            {
                // A wrong key or damaged input makes the final block fail; the error is swallowed
                // and whatever was already decrypted is returned.
                cs.FlushFinalBlock();
            }
            catch
            {
                cs = null;
            }


            StringBuilder ret = new StringBuilder();

            foreach (byte b in ms.ToArray())
            {
                // Each decrypted byte becomes one char directly, without UTF-8 decoding.
                ret.Append((char)b);
            }

            return ret.ToString();
        }

        public static string[] GetMacAddresses()
        {
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection moc = mc.GetInstances();
            string mac = "";
            int cnt = 0;
            // The first pass only counts IP-enabled adapters to size the array; the second pass
            // over a new query fills it.
            foreach (ManagementObject mo in moc)
            {
                if ((bool)mo["IPEnabled"])
                {
                    cnt++;
                    mo.Dispose();
                }

            }

            string[] macs = new string[cnt];

            int x = 0;
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if ((bool)mo["IPEnabled"])
                {
                    mac = mo["MacAddress"].ToString();
                    macs[x] = mac;
                    x++;
                }
                mo.Dispose();
            }

            return macs;

        }

        public static string GetRegistryValue(int index)
        {
            try
            {
                // A missing key makes OpenSubKey give null, and that or a missing value makes the
                // chain throw; any exception returns an empty string.
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(Decrypt("DD0FEE5F5C894EB3163E3438A856DEB6B73CBF09A4E796FE5B9F9B38DE767EE857AF12E2958527EF87E1AFFB483884D4"));
                // The value name is a fixed decrypted prefix followed by the index, so index 3
                // appends "3". The stored value is itself hex ciphertext and is decrypted before
                // it is returned.
                return Decrypt(regKey.GetValue(Decrypt("42AA5F5730483AB3") + (index.ToString())).ToString());
            }
            catch
            {
                return "";
            }
        }

    }
}
