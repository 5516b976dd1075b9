/*
 * Registers the branching module's service in the shared dependency-injection kernel; the mapper
 * and entity-name hooks are left empty.
 */
using Ninject;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Branching.Business.Services;

namespace Zennenex.POS.Branching.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // With no scope given, Ninject builds a new BranchService for each resolution.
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
