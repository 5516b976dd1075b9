using System;
using System.Configuration;
using System.ServiceModel;
using Zennenex.POS.NewBusiness;
using Zennenex.Utility;

namespace PPCServerAndroid
{
    /// <summary>
    /// Hosts PPCServiceAndroid on the endpoint its App.config names (the .svc's web host is not here).
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            ConnectionUtility.ConnectionString = ConfigurationManager.ConnectionStrings["LORVIRO"].ConnectionString;
            new ServiceInitializer().Initialize();
            using (var host = new ServiceHost(typeof(PPCServiceAndroid)))
            {
                host.Open();
                foreach (var endpoint in host.Description.Endpoints)
                    Console.WriteLine("PPCServiceAndroid listening on " + endpoint.Address);
                Console.ReadLine();
            }
        }
    }
}
