/*
 * Wires the control-center data layer into the Ninject kernel held by DIContainer. Initialize
 * binds each repository interface to its SQL Server class, so later requests through
 * Controller.GetService get those classes. The bindings use Ninject's default transient scope, so
 * each resolution builds a new repository. CreateContext resolves one repository and runs a query,
 * so Initialize has to run first or the resolution fails.
 */
using Ninject;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Data;
using Zennenex.POS.ControlCenter.Data.Shared;

namespace Zennenex.POS.ControlCenter.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void Initialize()
        {
            // Each interface is bound exactly once. A second binding for the same interface would
            // make Ninject resolution ambiguous and throw.
            DIContainer.Current.Kernel.Bind<IControlCenterBranchConfigurationRepository>().To<ControlCenterBranchConfigurationRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchMenuRepository>().To<ControlCenterBranchMenuRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchRegionRepository>().To<ControlCenterBranchRegionRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchUserGroupRepository>().To<ControlCenterBranchUserGroupRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterMessageRepository>().To<ControlCenterMessageRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterMessageTypeRepository>().To<ControlCenterMessageTypeRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchItemRepository>().To<ControlCenterBranchItemRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchExcludedWareRepository>().To<ControlCenterBranchExcludedWareRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchUserRepository>().To<ControlCenterBranchUserRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterCentralUserRepository>().To<ControlCenterCentralUserRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterServerRepository>().To<ControlCenterServerRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterJobRepository>().To<ControlCenterJobRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchFoodCourtConfigurationRepository>().To<ControlCenterBranchFoodCourtConfigurationRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterChargeBranchStockItemRepository>().To<ControlCenterChargeBranchStockItemRepository>();
            DIContainer.Current.Kernel.Bind<IControlCenterChargeBranchStockRepository>().To<ControlCenterChargeBranchStockRepository>();

        }
        public void CreateContext()
        {
            // This depends on the binding made in Initialize.
            var repository = Controller.GetService<IControlCenterBranchConfigurationRepository>();

            // The result is thrown away. The query exists only to force a ControlCenterContext to
            // be built, connected and given its model, so that setup errors show up here and not
            // on first real use.
            repository.GetSingle(configuration => configuration.BranchId == 1);
        }
    }
}
