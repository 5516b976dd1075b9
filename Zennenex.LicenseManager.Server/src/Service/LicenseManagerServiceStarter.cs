using System.ServiceModel;

namespace Zennenex.LicenseManager.Server.Service
{
    public class LicenseManagerServiceStarter
    {
        private static LicenseManagerServiceStarter _instace;
        public static LicenseManagerServiceStarter Instance
        {
            get
            {
                return _instace ?? (_instace = new LicenseManagerServiceStarter());
            }
        }

        private LicenseManagerServiceStarter()
        {

        }

        /// <summary>
        /// Each call creates and opens a new host with its own service instance. The host reference
        /// is not kept.
        /// </summary>
        public void Start()
        {
            LicenseManagerService service = new LicenseManagerService();
            ServiceHost host = new ServiceHost(service);
            host.Open();
        }
    }
}
