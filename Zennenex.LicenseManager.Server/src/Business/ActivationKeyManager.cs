using Zennenex.LicenseManager.Server.Utility;
using System;
using System.IO;
using System.Security.Cryptography;

namespace Zennenex.LicenseManager.Server.Business
{
    /// <summary>
    /// Singleton holding this device's activation key. Init must run first, because validation
    /// reads CustomerId, LockId and DeviceId.
    /// </summary>
    class ActivationKeyManager
    {
        private static ActivationKeyManager _instance;
        public static ActivationKeyManager Instance
        {
            get
            {
                return _instance ?? (_instance = new ActivationKeyManager());
            }
        }

        public string CustomerId { get; private set; }
        public string LockId { get; private set; }
        public string DeviceId { get; private set; }

        private bool _isActivationKeySaved = false;
        private string _activationKey = "";
        private bool _isActivationKeyValid = false;

        private ActivationKeyManager()
        {

        }

        /// <summary>
        /// Loads the stored key at once, so the saved and valid flags reflect the file as soon as
        /// Init returns.
        /// </summary>
        public void Init(string customerId, string lockId, string deviceId)
        {
            CustomerId = customerId;
            LockId = lockId;
            DeviceId = deviceId;

            loadActivationKey();
        }

        public bool SetActivationKey(string activationKey)
        {
            if (saveActivationKey(activationKey))
            {
                // Reloads from the file instead of keeping the input, so the flags and the cached
                // key match what was written.
                loadActivationKey();
                return true;
            }
            else
            {
                return false;
            }
        }

        public string GetActivationKey()
        {
            return _activationKey;
        }

        public bool IsActivationKeySaved()
        {
            return _isActivationKeySaved;
        }

        public bool IsActivationKeyValid()
        {
            return _isActivationKeyValid;
        }

        private void loadActivationKey()
        {
            // "ak.dat" is a relative path, resolved against the process's current directory.
            if (!File.Exists("ak.dat"))
            {
                _isActivationKeySaved = false;
                _isActivationKeyValid = false;
                _activationKey = "";
            }
            else
            {
                _isActivationKeySaved = true;

                String result = "";
                String value = File.ReadAllText("ak.dat");

                try
                {
                    // The file is encrypted with DeviceId, so a file from another device fails
                    // here or in the check below.
                    result = DesCipher.Decrypt(value, DeviceId);
                }
                catch (FormatException)
                {
                    // _activationKey keeps its previous value here; only the valid flag is
                    // cleared.
                    _isActivationKeyValid = false;
                    return;
                }

                if (isActivationKeyValid(result))
                {
                    _isActivationKeyValid = true;
                    _activationKey = result;
                }
                else
                {
                    _isActivationKeyValid = false;
                    _activationKey = "";
                }
            }
        }

        private bool saveActivationKey(string activationKey)
        {
            // Strips dashes, spaces and line breaks, so a key pasted in groups validates the same
            // as the plain hex string.
            activationKey = activationKey.Replace("-", "").Replace(" ", "").Replace(Environment.NewLine, "").Trim();
            if (isActivationKeyValid(activationKey))
            {
                string result = DesCipher.Encrypt(activationKey, DeviceId);
                File.WriteAllText("ak.dat", result);
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool isActivationKeyValid(string activationKey)
        {
            // CustomerId and LockId need at least 2 characters and DeviceId at least 4, or
            // Substring throws. The result is always 8 characters, one DES key.
            string key = string.Format("{0}{1}{2}", CustomerId.Substring(0, 2), LockId.Substring(0, 2), DeviceId.Substring(0, 4));
            String result = "";
            try
            {
                result = DesCipher.Decrypt(activationKey, key);
            }
            catch (FormatException)
            {
                return false;
            }

            // The decrypted text must start and end with the marker, ignoring case.
            if (result.ToLower().StartsWith("telbebex") && result.ToLower().EndsWith("telbebex"))
                return true;
            else
                return false;
        }
    }
}
