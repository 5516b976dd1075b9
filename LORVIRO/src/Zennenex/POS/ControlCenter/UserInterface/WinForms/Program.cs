/*
 * Starts a WinForms application that opens an item-selection form with multi-select turned on.
 * Main first runs ZennenexModuleInitializer, which reads a connection string from the config file
 * and registers it in the shared DIContainer kernel. It then runs a data-layer and a
 * business-layer initializer for each of four modules in a fixed order. Only after that does Main
 * resolve the form from the same kernel, so the form is built from what was registered during
 * initialization.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Ninject;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Data;
using Zennenex.Utility;
using Zennenex.LegacyInventory.UserInterface.WinForms.Forms;

namespace Zennenex.POS.ControlCenter.UserInterface.WinForms
{
    class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Visual styles must be enabled before any control is created, so this comes first.
            Application.EnableVisualStyles();
            Application.DoEvents();
            // Runs before the kernel lookup below, so the bindings made during initialization are
            // already in place when the form is resolved.
            ZennenexModuleInitializer.Initialize();

            Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmSelectItem formSelectItem = (Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmSelectItem)DIContainer.Current.Kernel.Get(typeof(Zennenex.LegacyInventory.UserInterface.WinForms.Forms.frmSelectItem));
            // Set before Application.Run, which shows the form and blocks until it closes.
            formSelectItem.AllowMultiSelect = true;
            Application.Run(formSelectItem);
        }
    }

    class ZennenexModuleInitializer
    {
        public static void Initialize()
        {
            // Initializes Connection String Provider
            string connectionString = ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound");
            Zennenex.Infrastructure.Data.ConnectionStringProvider connectionStringProvider = new Zennenex.Infrastructure.Data.ConnectionStringProvider();
            connectionStringProvider.SetConnectionString(connectionString);
            // Bound as a constant, so every resolution of IConnectionStringProvider returns this
            // single configured instance, and it is registered before any module initializer runs.
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant<Zennenex.Infrastructure.Data.ConnectionStringProvider>(connectionStringProvider);

            //Accounting
            Zennenex.Accounting.Data.SqlServer.SqlServerInitializer accModuleInitializer = new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer();
            // In each module the data-layer initializer runs before the business-layer one.
            accModuleInitializer.Initialize();

            Zennenex.Accounting.Business.ModuleInitializer accountingModuleInitializer = new Zennenex.Accounting.Business.ModuleInitializer();
            accountingModuleInitializer.Initialize();

            //Base Inventory
            Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer baseInvModuleInitializer = new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer();
            baseInvModuleInitializer.Initialize();

            Zennenex.BaseInventory.Business.ModuleInitializer baseInventoryModuleInitializer = new Zennenex.BaseInventory.Business.ModuleInitializer();
            baseInventoryModuleInitializer.Initialize();

            //Legacy Inventory
            Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer legInvModuleInitializer = new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer();
            legInvModuleInitializer.Initialize();

            Zennenex.LegacyInventory.Business.ModuleInitializer legacyInventoryModuleInitializer = new Zennenex.LegacyInventory.Business.ModuleInitializer();
            legacyInventoryModuleInitializer.Initialize();

            //Setting Controller Initializing
            Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer settingControllerDataModuleInitializer = new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer();
            // The setting controller module is initialized last, after the three modules above.
            settingControllerDataModuleInitializer.Initialize();
            Zennenex.POS.SettingController.Business.ModuleInitializer settingControllerBusinessModuleInitializer = new Zennenex.POS.SettingController.Business.ModuleInitializer();
            settingControllerBusinessModuleInitializer.Initialize();
        }
    }
}
