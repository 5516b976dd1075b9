using Zennenex.LicenseManager.Server.Model;
using Zennenex.LicenseManager.Server.Service;
using Zennenex.LicenseManager.Server.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LicenseManager.Server.Business
{
    /// <summary>
    /// Process-wide singleton. Initialize must run before the status-gated calls, which read
    /// CustomerId and LockId.
    /// </summary>
    public class LicenseController
    {
        private static LicenseController _instance;
        public static LicenseController Instance
        {
            get
            {
                return _instance ?? (_instance = new LicenseController());
            }
        }

        public string CustomerId { get; private set; }
        public string LockId { get; private set; }
        public string DeviceId { get; private set; }

        private List<FeatureClientController> _clientControllers;
        private Status _status;

        private LicenseController()
        {
            _clientControllers = new List<FeatureClientController>();
            _status = Statuses.Uninitialized;
        }

        /// <summary>
        /// Status codes as the checks below use them: 0 allows everything, 1 and 2 block the
        /// identifier and registration-key queries, and codes above 100 are user defined.
        /// </summary>
        public void Initialize(string customerId, string lockId)
        {
            CustomerId = customerId;
            LockId = lockId;
            DeviceId = DeviceIdProvider.GetDeviceId();

            if (CustomerId.Trim() == "" || LockId.Trim() == "")
                _status = Statuses.InvalidParameters;

            // Init loads the activation key from disk, so the key checks below see the current
            // file.
            ActivationKeyManager.Instance.Init(CustomerId, LockId, DeviceId);
            RegistrationKeyManager.Instance.CustomerId = CustomerId;
            RegistrationKeyManager.Instance.LockId = LockId;
            RegistrationKeyManager.Instance.DeviceId = DeviceId;

            if (ActivationKeyManager.Instance.IsActivationKeySaved())
            {
                if (ActivationKeyManager.Instance.IsActivationKeyValid())
                    _status = Statuses.Ok;
                else
                    _status = Statuses.InvalidActivationKey;
            }
            else
            {
                _status = Statuses.NoActivationKey;
            }
        }

        /// <summary>
        /// Codes 0 to 100 are kept for built-in statuses. A user status blocks every status-gated
        /// call until Initialize runs again.
        /// </summary>
        public void SetStatus(int statusCode, string statusText)
        {
            if (statusCode <= 100)
            {
                throw new InvalidOperationException("User defined status code must be greater than 100.");
            }

            _status = new Status(statusCode, statusText);
        }

        public Status GetStatus()
        {
            return _status;
        }

        public Response GetRegistrationKey()
        {
            // The registration key is only given for codes 0 to 100 other than 1 and 2.
            if (_status.StatusCode > 100)
            {
                return new Response()
                {
                    HasError = true,
                    Status = _status,
                    Value = ""
                };
            }
            else if (_status.StatusCode == 1 || _status.StatusCode == 2)
            {
                return new Response()
                {
                    HasError = true,
                    Status = _status,
                    Value = ""
                };
            }
            else
            {
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = RegistrationKeyManager.Instance.GetRegistrationKey()
                };
            }
        }

        public Response GetActivationKey()
        {
            // The stored activation key is only returned while the status code is 0.
            if (_status.StatusCode != 0)
            {
                return new Response()
                {
                    HasError = true,
                    Status = _status,
                    Value = ""
                };
            }
            else
            {
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = ActivationKeyManager.Instance.GetActivationKey()
                };
            }
        }

        public Response SetActivationKey(string activationKey)
        {
            if (ActivationKeyManager.Instance.SetActivationKey(activationKey))
            {
                // Re-runs Initialize so the status reflects the newly saved key; this also reads
                // DeviceId again. On failure nothing is written and the status stays as it was.
                Initialize(CustomerId, LockId);
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = ""
                };
            }
            else
            {
                return new Response()
                {
                    HasError = true,
                    Status = _status,
                    Value = "کد فعال سازی وارد شده صحیح نمی باشد."
                };
            }
        }

        public Response IsClientValid(string featureName, string uniqueId)
        {
            if (_status.StatusCode != 0)
            {
                return new Response()
                {
                    HasError = true,
                    Status = _status,
                    Value = ""
                };
            }

            // Feature names match here ignoring case and surrounding spaces. A feature never
            // registered through StartClientValidation reports false, not an error.
            FeatureClientController controller = _clientControllers.Where(cc => cc.FeatureName.ToLower().Trim() == featureName.ToLower().Trim()).FirstOrDefault();
            if (controller == null)
            {
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = false.ToString()
                };
            }

            if (controller.IsClientValid(uniqueId))
            {
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = true.ToString()
                };
            }
            else
            {
                return new Response()
                {
                    HasError = false,
                    Status = _status,
                    Value = false.ToString()
                };
            }
        }

        /// <summary>
        /// Registers a feature or changes its seat limit; existing seats are kept. Names are
        /// compared exactly here.
        /// </summary>
        public void StartClientValidation(string featureName, int maxClientCount)
        {
            FeatureClientController controller = _clientControllers.Where(cc => cc.FeatureName == featureName).FirstOrDefault();
            if (controller == null)
            {
                _clientControllers.Add(new FeatureClientController(featureName, maxClientCount));
            }
            else
            {
                controller.MaxClientsCount = maxClientCount;
            }
        }

        /// <summary>
        /// Call after Initialize so incoming requests see a real status.
        /// </summary>
        public void StartService()
        {
            LicenseManagerServiceStarter.Instance.Start();
        }
    }
}
