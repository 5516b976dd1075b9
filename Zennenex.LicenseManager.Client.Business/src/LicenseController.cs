using System;
using System.Configuration;
using System.ServiceModel;
using Ralnozo;
using Zennenex.LicenseManager.Client.WebServiceClients.ZennenexLicenseServer;
using Response = Zennenex.LicenseManager.Client.Model.Response;

namespace Zennenex.LicenseManager.Client.Business
{
    /// <summary>
    /// Client of the licence server (059) over its WCF contract (058). The server is found at the
    /// address given to Initialize, on the endpoint of the "LicenseManagerServiceAddress" setting.
    /// </summary>
    public class LicenseController
    {
        private const string DefaultServiceAddress = "http://{0}:8733/LicenseManagerService";

        private static LicenseController _instance;
        public static LicenseController Instance
        {
            get
            {
                return _instance ?? (_instance = new LicenseController());
            }
        }

        private string _serviceAddress;

        private LicenseController()
        {
        }

        /// <summary>
        /// Points the client at the licence server on the given host
        /// </summary>
        public void Initialize(string serverAddress)
        {
            string format = ConfigurationManager.AppSettings["LicenseManagerServiceAddress"] ?? DefaultServiceAddress;
            _serviceAddress = string.Format(format, serverAddress);
        }

        /// <summary>
        /// Whether the licence holds the feature. The server's contract gives the licence status and
        /// activation key but no feature list, so a feature is granted by no answer of it: every
        /// answer is an error, carrying the server's status when it refused the licence.
        /// </summary>
        public Response HasFeature(int featureCode)
        {
            Response activationKey = call(s => s.GetActivationKey());
            if (activationKey.HasError)
                return activationKey;

            return new Response
            {
                HasError = true,
                Value = "",
                StatusCode = activationKey.StatusCode,
                StatusText = string.Format("Feature {0} is not listed by the licence server.", featureCode)
            };
        }

        /// <summary>
        /// The value the licence gives a feature; like HasFeature, no answer of the server lists one.
        /// </summary>
        public Response GetFeatureValue(int featureCode)
        {
            return HasFeature(featureCode);
        }

        /// <summary>
        /// Asks the server whether the client uid may use the feature (within its client count). The
        /// request goes encrypted with the shared key; the answer comes back encrypted with a key made
        /// for this call, and Value is its clear text ("True"/"False").
        /// </summary>
        public Response IsClientValidForFeature(string featureName, string uid)
        {
            string key = Guid.NewGuid().ToString("N").Substring(0, 8);
            string message = SecurityHelper.Encrypt(string.Format("{0};{1};{2}", key, featureName, uid));
            Response response = call(s => s.IsClientValid(message));
            if (!response.HasError)
                response.Value = SecurityHelper.Decrypt(response.Value, key);
            return response;
        }

        public Response GetCustomerId() { return call(s => s.GetCustomerId()); }

        public Response GetLockId() { return call(s => s.GetLockId()); }

        public Response GetDeviceId() { return call(s => s.GetDeviceId()); }

        public Response GetRegistrationKey() { return call(s => s.GetRegistrationKey()); }

        public Response SetActivationKey(string activationKey) { return call(s => s.SetActivationKey(activationKey)); }

        /// <summary>
        /// The server's status (code and text); HasError only when the server could not be asked.
        /// </summary>
        public Response GetStatus()
        {
            return call(s => new WebServiceClients.ZennenexLicenseServer.Response { Status = s.GetStatus(), Value = "" });
        }

        private Response call(Func<ILicenseManagerService, WebServiceClients.ZennenexLicenseServer.Response> operation)
        {
            if (_serviceAddress == null)
                return new Response { HasError = true, Value = "", StatusText = "The licence client is not initialized." };

            var factory = new ChannelFactory<ILicenseManagerService>(new BasicHttpBinding(), new EndpointAddress(_serviceAddress));
            try
            {
                var result = operation(factory.CreateChannel());
                factory.Close();
                return new Response
                {
                    HasError = result.HasError,
                    Value = result.Value,
                    StatusCode = result.Status == null ? 0 : result.Status.StatusCode,
                    StatusText = result.Status == null ? "" : result.Status.StatusText
                };
            }
            catch (Exception ex)
            {
                factory.Abort();
                return new Response { HasError = true, Value = "", StatusText = ex.Message };
            }
        }
    }
}
