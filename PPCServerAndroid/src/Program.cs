using System;
using System.Configuration;
using System.ServiceModel;
using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LicenseManager.Client.Business;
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
            // The waiter licence check (Zennenex.POS's LockService) asks the licence server on this host.
            LicenseController.Instance.Initialize(ConfigurationManager.AppSettings["LicenseServerAddress"]);
            // The sales, members and saloon modules the service hands on to, as Zennenex.POS's console joins them.
            var connectionStringProvider = new ConnectionStringProvider();
            connectionStringProvider.SetConnectionString(ConnectionUtility.ConnectionString);
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(connectionStringProvider);
            new Zennenex.POS.Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Sales.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Members.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Members.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Saloon.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Saloon.Business.ModuleInitializer().Initialize();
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
