using Zennenex.LicenseManager.Server.Model;
using Zennenex.LicenseManager.Server.Utility;
using System;

namespace Zennenex.LicenseManager.Server.Business
{
    /// <summary>
    /// LicenseController.Initialize sets these properties. GetRegistrationKey needs a CustomerId of
    /// at least 8 characters.
    /// </summary>
    class RegistrationKeyManager
    {
        private static RegistrationKeyManager _instance;
        public static RegistrationKeyManager Instance
        {
            get
            {
                return _instance ?? (_instance = new RegistrationKeyManager());
            }
        }

        public string CustomerId { get; set; }
        public string LockId { get; set; }
        public string DeviceId { get; set; }

        private RegistrationKeyManager()
        {

        }

        public string GetRegistrationKey()
        {
            // The first 8 characters of CustomerId are the DES key, and ScrambleKey then splices
            // them into the output.
            string key = CustomerId.Substring(0, 8);
            string data = string.Format("{0};{1};{2}", CustomerId, LockId, DeviceId);
            String encrypted = DesCipher.Encrypt(data, key);
            return DesCipher.ScrambleKey(key, encrypted);
        }
    }
}
