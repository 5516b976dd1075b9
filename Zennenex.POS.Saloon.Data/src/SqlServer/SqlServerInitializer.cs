/*
 * Registers the SQL Server repository implementations in the Ninject kernel and offers a call that
 * runs one query through the Garcon repository.
 */
using Ninject;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Saloon.EntityModels;
using Zennenex.POS.Saloon.Data.Shared;
using System.Data.Entity;

namespace Zennenex.POS.Saloon.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        #region IRepositoryInitializer Members

        public void CreateContext()
        {
            // The fetched row is discarded, so this call matters only for running a query through
            // the repository and its context.
            Controller.GetService<IGarconRepository>().GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            // Under Ninject's default transient scope, each resolution of an interface builds a
            // new repository instance.
            DIContainer.Current.Kernel.Bind<IGarconRepository>().To<GarconRepository>();
            DIContainer.Current.Kernel.Bind<IGarconTableRepository>().To<GarconTableRepository>();
            DIContainer.Current.Kernel.Bind<ITableCategoryRepository>().To<TableCategoryRepository>();
            DIContainer.Current.Kernel.Bind<ITableRepository>().To<TableRepository>();
            DIContainer.Current.Kernel.Bind<IPagerRepository>().To<PagerRepository>();
        }

        #endregion
    }

}
