/*
 * Registers this module's services with the shared container; the mapper and entity-name hooks add
 * nothing here.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Branching.Business.Services;
using Zennenex.POS.Branching.Business.Shared;

namespace Zennenex.POS.Branching.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // Any request for IBranchService from the container is then served by BranchService.
            DIContainer.Current.Kernel.Bind<IBranchService>().To<BranchService>();
        }

        protected override void InitializeMappers()
        {
        }

        protected override void InitializeEntityNames()
        {
        }
    }
}
