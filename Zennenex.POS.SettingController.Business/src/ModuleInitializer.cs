/*
 * Binds ISettingControllerService to SettingControllerService in the shared DI kernel, so
 * resolving the interface yields that class; the mapper and entity-name hooks do nothing.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.SettingController.Business
{
	public class ModuleInitializer : IServiceInitializer
	{
		protected override void InitializeServices()
		{
			DIContainer.Current.Kernel.Bind<ISettingControllerService>().To<SettingControllerService>();
		}

		protected override void InitializeMappers()
		{
		}

		protected override void InitializeEntityNames()
		{
		}
	}
}
