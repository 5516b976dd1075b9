using System;
using System.Configuration;
using System.ServiceModel;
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
