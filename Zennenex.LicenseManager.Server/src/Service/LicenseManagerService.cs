using Zennenex.LicenseManager.Server.Business;
using Zennenex.LicenseManager.Server.Model;
using Zennenex.LicenseManager.Server.Utility;
using System;
using System.Linq;
using System.ServiceModel;

namespace Zennenex.LicenseManager.Server.Service
{
    /// <summary>
    /// A single instance is required because the starter hands ServiceHost a ready-made service
    /// object.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    class LicenseManagerService : ILicenseManagerService
    {
        /// <summary>
        /// Identifiers are withheld for status 1 or 2 and for codes of 100 and above. Code 100
        /// itself takes the error branch.
        /// </summary>
        public Response GetCustomerId()
        {
            Status s = LicenseController.Instance.GetStatus();

            if (s.StatusCode == 1 || s.StatusCode == 2)
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
            else if (s.StatusCode < 100)
            {
                return new Response()
                {
                    HasError = false,
                    Status = s,
                    Value = LicenseController.Instance.CustomerId
                };
            }
            else
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
        }

        public Response GetDeviceId()
        {
            Status s = LicenseController.Instance.GetStatus();

            if (s.StatusCode == 1 || s.StatusCode == 2)
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
            else if (s.StatusCode < 100)
            {
                return new Response()
                {
                    HasError = false,
                    Status = s,
                    Value = LicenseController.Instance.DeviceId
                };
            }
            else
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
        }

        public Response GetLockId()
        {
            Status s = LicenseController.Instance.GetStatus();

            if (s.StatusCode == 1 || s.StatusCode == 2)
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
            else if (s.StatusCode < 100)
            {
                return new Response()
                {
                    HasError = false,
                    Status = s,
                    Value = LicenseController.Instance.LockId
                };
            }
            else
            {
                return new Response()
                {
                    HasError = true,
                    Status = s,
                    Value = ""
                };
            }
        }

        public Response GetRegistrationKey()
        {
            return LicenseController.Instance.GetRegistrationKey();
        }

        public Response GetActivationKey()
        {
            return LicenseController.Instance.GetActivationKey();
        }

        public Response SetActivationKey(string activationKey)
        {
            return LicenseController.Instance.SetActivationKey(activationKey);
        }

        public Status GetStatus()
        {
            return LicenseController.Instance.GetStatus();
        }

        /// <summary>
        /// Expects a hex DES message that decrypts to "key;feature;uid". A message that cannot be
        /// decoded leaves an empty string and is reported as a parse error.
        /// </summary>
        public Response IsClientValid(string message)
        {
            Status status = LicenseController.Instance.GetStatus();

            String decryptedMessage = "";
            try
            {
                decryptedMessage = DesCipher.Decrypt(message, "CHANGEME");
            }
            catch
            {

            }
            // A feature or uid that contains ';' gives more than three parts and is rejected.
            string[] parts = decryptedMessage.Split(';');
            if (parts.Length != 3)
            {
                return new Response()
                {
                    HasError = true,
                    Status = status,
                    Value = "Internal Server Error! Can not parse message."
                };
            }

            // The client's key encrypts the reply, so it must be 8 ASCII characters.
            string key = parts[0];
            string featureName = parts[1];
            string uid = parts[2];

            Response result = LicenseController.Instance.IsClientValid(featureName, uid);

            // Status errors go back unencrypted.
            if (result.HasError)
                return result;

            bool isValid = Boolean.Parse(result.Value);
            return new Response()
            {
                HasError = false,
                Status = status,
                Value = DesCipher.Encrypt(isValid.ToString(), key)
            };
        }
    }
}
