using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;

namespace Modules.Tests
{
    // The start the program makes once: connection string, then each module's repositories and services.
    public static class Modules
    {
        /// <summary>
        /// A static constructor runs once per test run, so this set-up happens only once however
        /// many tests call Start.
        /// </summary>
        static Modules()
        {
            var provider = new ConnectionStringProvider();
            provider.SetConnectionString("Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True");
            // Rebind rather than Bind, so a binding made earlier for the provider is replaced
            // instead of added beside it.
            DIContainer.Current.Kernel.Rebind<IConnectionStringProvider>().ToConstant(provider);
            // Each module's data initializer runs before its business initializer, and the
            // connection string is bound before all of them.
            new Zennenex.POS.Security.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Security.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Members.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Members.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Delivery.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Delivery.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Branching.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Branching.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.SettingController.Business.ModuleInitializer().Initialize();
            new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.Accounting.Business.ModuleInitializer().Initialize();
            new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.BaseInventory.Business.ModuleInitializer().Initialize();
            new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.LegacyInventory.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Sales.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Sales.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.Saloon.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.Saloon.Business.ModuleInitializer().Initialize();
            new Zennenex.POS.TempFactures.Data.SqlServer.SqlServerInitializer().Initialize();
            new Zennenex.POS.TempFactures.Business.ModuleInitializer().Initialize();
        }

        /// <summary>
        /// Left empty on purpose: calling a static member makes the runtime run the static
        /// constructor before the test body touches the container.
        /// </summary>
        public static void Start()
        {
        }
    }
}
