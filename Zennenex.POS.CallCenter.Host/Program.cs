using System;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Infrastructure.WebService;
using Zennenex.Utility;

namespace Zennenex.POS.CallCenter.Host
{
    public class CallCenterServiceStarter<S> : ServiceStarterBase<S> where S : MainServiceBase
    {
    }

    /// <summary>
    /// `CallCenterHost.exe server` hosts DataProviderService and FactureStatusService,
    /// `CallCenterHost.exe client` (a branch) FactureReceiverService; addresses in App.config.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            Initialize();
            var starters = args.Length > 0 && args[0] == "client"
                ? new[] { Start(new FactureReceiverService()) }
                : new[] { Start(new DataProviderService()), Start(new FactureStatusService()) };
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            foreach (var starter in starters)
                starter.Stop();
        }

        public static ServiceStarterBase Start<S>(S service) where S : MainServiceBase
        {
            var starter = new CallCenterServiceStarter<S> { MainService = service };
            starter.MessageReceived += (s, e) => Console.WriteLine(typeof(S).Name + ": " + e.Title);
            starter.Start();
            return starter;
        }

        /// <summary>
        /// As the call-center WinForms program's ZennenexModuleInitializer, with the modules a received order is saved through.
        /// </summary>
        public static void Initialize()
        {
            var provider = new ConnectionStringProvider();
            provider.SetConnectionString(ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound"));
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(provider);
            new SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new SettingController.Business.ModuleInitializer()).Initialize();
            new Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Business.ModuleInitializer()).Initialize();
            new Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Sales.Business.ModuleInitializer()).Initialize();
            new TempFactures.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new TempFactures.Business.ModuleInitializer()).Initialize();
            new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.Accounting.Business.ModuleInitializer()).Initialize();
            new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.BaseInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.LegacyInventory.Business.ModuleInitializer()).Initialize();
            new Members.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Members.Business.ModuleInitializer()).Initialize();
            new Delivery.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Delivery.Business.ModuleInitializer()).Initialize();
            new Branching.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Branching.Business.ModuleInitializer()).Initialize();
        }
    }
}
