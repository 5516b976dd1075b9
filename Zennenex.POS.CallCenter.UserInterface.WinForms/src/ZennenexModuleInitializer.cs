/*
 * Sets up the call-center application at startup. It reads a connection string from configuration,
 * binds one ConnectionStringProvider instance to IConnectionStringProvider in the shared
 * container, then runs the data and business initializers of the call-center and
 * setting-controller modules. Each data initializer runs before its business initializer.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Utility;

namespace Zennenex.POS.CallCenter.UserInterface.WinForms
{
	internal class ZennenexModuleInitializer
	{
		public static void Initialize()
		{
			var connectionString = ConfigFileUtility.GetStringValue("LORVIROBankConnectionString", "notfound");
			var connectionStringProvider = new ConnectionStringProvider();
			connectionStringProvider.SetConnectionString(connectionString);
			DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(connectionStringProvider);

			var callCenterDataInitializer = new Data.SqlServer.SqlServerInitializer();
			callCenterDataInitializer.Initialize();
			IServiceInitializer callCenterInitializer = new Business.ModuleInitializer();
			callCenterInitializer.Initialize();

			var settingControllerDataInitializer = new SettingController.Data.SqlServer.SqlServerInitializer();
			settingControllerDataInitializer.Initialize();
			IServiceInitializer settingControllerInitializer = new SettingController.Business.ModuleInitializer();
			settingControllerInitializer.Initialize();
		}
	}
}
