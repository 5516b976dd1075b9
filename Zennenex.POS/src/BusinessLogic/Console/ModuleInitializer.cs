/*
 * Wires up the back end at startup. It registers one connection string provider in the Ninject
 * kernel, then runs each module's data initializer followed by its business initializer, and adds
 * one extra binding for the saloon module. Last, it resolves services through Controller to set
 * the current user and the local configuration path, then loads the current settings. Both static
 * fields are read from configuration when the class is first used.
 */
using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Delivery.Data.SqlServer;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.Utility;

namespace Zennenex.POS.BusinessLogic.Console
{
    public class ModuleInitializer
    {
        // The install path and the connection string come from the program's configuration
        // (ZennenexPOSInstallationPath and LORVIROBankConnectionString).
        private static string lorviroExePath = ConfigFileUtility.ZennenexPOSExecutablePath;

        /// <summary>
        /// If the key is absent, the text notfound is what GetStringValue is given as its fallback.
        /// That value then flows into the provider and CurrentSettings unchanged.
        /// </summary>
        private static string connectionString = ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound");
        public static void Initializer()
        {
            var connectionStringProvider = new ConnectionStringProvider();

            connectionStringProvider.SetConnectionString(BusinessLogic.Console.ModuleInitializer.connectionString);
            // The binding is made before any module initializer runs, and ToConstant makes every
            // resolve return this same instance. A second call to Initializer adds another
            // binding, after which Ninject finds more than one match for the interface.
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(connectionStringProvider);

            new Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            new Accounting.Business.ModuleInitializer().Initialize();

            new Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            new Sales.Business.ModuleInitializer().Initialize();

            new BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            new BaseInventory.Business.ModuleInitializer().Initialize();

            new LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            new LegacyInventory.Business.ModuleInitializer().Initialize();

            new SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            new SettingController.Business.ModuleInitializer().Initialize();

            new Security.Data.SqlServer.SqlServerInitializer().Initialize();
            new Security.Business.ModuleInitializer().Initialize();

            new Branching.Data.SqlServer.SqlServerInitializer().Initialize();
            new Branching.Business.ModuleInitializer().Initialize();

            new POS.Delivery.Data.SqlServer.SqlServerInitializer().Initialize();
            new POS.Delivery.Business.ModuleInitializer().Initialize();

            new POS.Saloon.Data.SqlServer.SqlServerInitializer().Initialize();
            new POS.Saloon.Business.ModuleInitializer().Initialize();
            // This uses Ninject's default transient scope, so each resolve of IGarconService
            // builds a new GarconService.
            DIContainer.Current.Kernel.Bind<POS.Saloon.Business.Shared.IGarconService>().To<Saloon.GarconService>();

            new Members.Data.SqlServer.SqlServerInitializer().Initialize();
            new Members.Business.ModuleInitializer().Initialize();

            new Discount.Repository.ServiceInitializer().Initialize();
            new Discount.ModuleInitializer().Initialize();

            new Grouping.Repository.ServiceInitializer().Initialize();
            new Grouping.ModuleInitializer().Initialize();

            // These calls come only after every module initializer has run. The user id passed is
            // the fixed value 1.
            Controller.GetService<Security.Business.Shared.ISecurityService>().SetCurrentUser(1);
            Controller.GetService<SettingController.Business.Shared.ISettingControllerService>().SetLocalConfigurationPath(lorviroExePath);
            // The connection string is assigned before LoadSettings, so it is already set if
            // loading reads it.
            CurrentSettings.ConnectionString= connectionString;
            CurrentSettings.LoadSettings(lorviroExePath);
        }
    }
}
