/*
 * Prepares the DI kernel before any form is resolved. It reads the connection string from the
 * config file, passing a default value for when the key is not found. It wraps that string in one
 * ConnectionStringProvider and binds it as IConnectionStringProvider. Then, for each of four
 * modules (accounting, base inventory, legacy inventory and setting controller), it runs the SQL
 * Server data initializer followed by the business ModuleInitializer.
 */
using Ninject;
using Zennenex.Utility;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Accounting.Data.SqlServer;
using Zennenex.Accounting.Business;
using Zennenex.LegacyInventory.Data.SqlServer;
using Zennenex.LegacyInventory.Business;
using Zennenex.POS.SettingController.Data.SqlServer;
using Zennenex.POS.SettingController.Business;
using Zennenex.Infrastructure.Data;

namespace Zennenex.LegacyInventory.UserInterface.WinForms
{
    class ZennenexModuleInitializer
    {
        public static void Initialize()
        {
            string connectionString = ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound");
            ConnectionStringProvider connectionStringProvider = new ConnectionStringProvider();
            connectionStringProvider.SetConnectionString(connectionString);
            // ToConstant makes every resolution of IConnectionStringProvider return this same
            // instance. Binding it before the module initializers run means it is already in the
            // kernel when they start.
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant<ConnectionStringProvider>(connectionStringProvider);

            // Each module follows the same pairing: its data-layer initializer runs first, then
            // its business initializer through IServiceInitializer.
            Zennenex.Accounting.Data.SqlServer.SqlServerInitializer accountingInitializer = new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer();
            accountingInitializer.Initialize();
            IServiceInitializer accountingModuleInitializer = new Zennenex.Accounting.Business.ModuleInitializer();
            accountingModuleInitializer.Initialize();

            Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer baseInventoryInitializer = new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer();
            baseInventoryInitializer.Initialize();
            IServiceInitializer baseInventoryModuleInitializer = new Zennenex.BaseInventory.Business.ModuleInitializer();
            baseInventoryModuleInitializer.Initialize();

            Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer legacyInventoryInitializer = new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer();
            legacyInventoryInitializer.Initialize();
            IServiceInitializer legacyInventoryModuleInitializer = new Zennenex.LegacyInventory.Business.ModuleInitializer();
            legacyInventoryModuleInitializer.Initialize();

            // The setting controller module is initialized last, after the three inventory and
            // accounting modules.
            Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer settingControllerInitializer = new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer();            
            settingControllerInitializer.Initialize();
            IServiceInitializer settingControllerModuleInitializer = new Zennenex.POS.SettingController.Business.ModuleInitializer();
            settingControllerModuleInitializer.Initialize();
        }
    }
}
