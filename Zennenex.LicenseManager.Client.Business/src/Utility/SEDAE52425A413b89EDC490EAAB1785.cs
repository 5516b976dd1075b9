using Ralnozo;

namespace Zennenex.LicenseManager.Client.Utility
{
    /// <summary>
    /// Decrypts data with a key, for the lock id check of the licence service (077); the suite's DES
    /// cipher (hex text, the key as DES key and IV).
    /// </summary>
    public static class SEDAE52425A413b89EDC490EAAB1785
    {
        public static string EDC490EAAB1785(string data, string key)
        {
            return SecurityHelper.Decrypt(data, key);
        }
    }
}
