/*
 * Reads a connection string from configuration and binds it in the DI kernel as a constant
 * connection-string provider. It then runs the data and business initializers for the setting and
 * branching modules, in that order.
 */
using Zennenex.Infrastructure.Data;
using System;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Utility;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.Sales.UserInterface.WinForms
{
    internal class ZennenexModuleInitializer
    {
        public static void Initialize()
        {
            String connectionString = ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound");
            ConnectionStringProvider provider = new ConnectionStringProvider();
            provider.SetConnectionString(connectionString);
            // Bound before any initializer runs, so each of them can resolve this single provider
            // instance.
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(provider);
            new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.SettingController.Business.ModuleInitializer().Initialize();

            new Zennenex.POS.Branching.Data.SqlServer.SqlServerInitializer().Initialize();

            new Zennenex.POS.Branching.Business.ModuleInitializer().Initialize();
        }

    }
}
