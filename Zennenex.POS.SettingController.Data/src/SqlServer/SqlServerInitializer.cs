/*
 * Registers the settings repository with the container and runs one query through it.
 */
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Ninject;
using Zennenex.POS.SettingController.Data.Shared;
using Zennenex.POS.Model.SettingController.EntityModels;

namespace Zennenex.POS.SettingController.Data.SqlServer
{
	public class SqlServerInitializer : IRepositoryInitializer
	{
		public void CreateContext()
		{
			var repository = Controller.GetService<ISettingRepository>();
			// The result is discarded; the call only runs a query through the repository.
			repository.GetSingle(s => s.Id == 1);
		}
		public void Initialize()
		{
			// Binds the interface to the internal SettingRepository, which code outside this
			// assembly cannot reference directly.
			DIContainer.Current.Kernel.Bind<ISettingRepository>().To<SettingRepository>();
		}
	}
}
