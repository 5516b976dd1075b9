/*
 * Registers this module's services with the shared dependency injection container, so
 * IUpgradeLogService resolves to UpgradeLogService. The mapper and entity-name hooks have empty
 * bodies, so this module adds nothing there.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.UpdateManager.Data.Shared;
using Zennenex.POS.UpdateManager.Services;
using Zennenex.POS.UpdateManager.Shared;
namespace Zennenex.POS.UpdateManager
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            DIContainer.Current.Kernel.Bind<IUpgradeLogService>().To<UpgradeLogService>();
        }
        protected override void InitializeMappers()
        {

        }
        protected override void InitializeEntityNames()
        {
        }


    }
}
