/*
 * Registers the SQL Server implementations for the six delivery repository interfaces in the DI
 * kernel, and offers a call that performs one category lookup.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            // Looks up the category with Id 1 through the registered repository and discards the
            // result; only the side effect of making the call matters.
            Controller.GetService<IDriverCategoryRepository>().GetSingle(category => category.Id == 1);
        }

        public void Initialize()
        {
            // Each interface maps to its SqlServer repository, all of which work over
            // DeliveryContext.
            DIContainer.Current.Kernel.Bind<IDriverCategoryRepository>().To<DriverCategoryRepository>();
            DIContainer.Current.Kernel.Bind<IDriverRepository>().To<DriverRepository>();
            DIContainer.Current.Kernel.Bind<IDriverTrafficRepository>().To<DriverTrafficRepository>();
            DIContainer.Current.Kernel.Bind<IDriverTrafficFactureRepository>().To<DriverTrafficFactureRepository>();
            DIContainer.Current.Kernel.Bind<IRegionRepository>().To<RegionRepository>();
            DIContainer.Current.Kernel.Bind<ITrafficTypeRepository>().To<TrafficTypeRepository>();

        }
    }
}
