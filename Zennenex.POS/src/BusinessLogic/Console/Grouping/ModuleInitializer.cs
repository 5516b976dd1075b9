using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;

namespace Zennenex.POS.BusinessLogic.Console.Grouping
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeEntityNames()
        {
        }

        protected override void InitializeMappers()
        {
        }

        protected override void InitializeServices()
        {
            DIContainer.Current.Kernel.Bind<IGroupMasterService>().To<GroupMasterService>();
        }
    }
}
