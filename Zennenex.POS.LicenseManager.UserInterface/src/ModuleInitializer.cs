/*
 * Reads the PelakClient connection string from App.config, registers it with the dependency
 * injection kernel, and then initializes the SQL Server data layer and the setting controller
 * module. Once both are initialized, it resolves the setting controller service and gives it the
 * ZennenexPOSInstallationPath app setting.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.SettingController.Data.SqlServer;

namespace Zennenex.POS.LicenseManager.UserInterface
{
    class ModuleInitializer
    {
        public static void Initialize()
        {
            // The settings database login and the accounting executable come from App.config.
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PelakClient"].ConnectionString;

            var cnStringProvider = new ConnectionStringProvider();
            cnStringProvider.SetConnectionString(connectionString);
            // ToConstant binds this single provider instance, so every resolution of
            // IConnectionStringProvider returns the same object.
            Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(cnStringProvider);

            new SqlServerInitializer().Initialize();
            ((IServiceInitializer)new SettingController.Business.ModuleInitializer()).Initialize();

            // If the app setting is absent, AppSettings returns null, and that null is passed on
            // unchanged.
            Infrastructure.DependencyInjection.Controller.GetService<SettingController.Business.Shared.ISettingControllerService>().SetLocalConfigurationPath(System.Configuration.ConfigurationManager.AppSettings["ZennenexPOSInstallationPath"]);
        }
    }
}
