/*
 * Sets up the SQL Server upgrade log store: Initialize binds the repository interface in the
 * container, and CreateContext, which needs that binding, resolves the repository and runs one
 * discarded lookup to touch the database.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.Security;
using Zennenex.POS.UpdateManager.Data.Shared;

namespace Zennenex.POS.UpdateManager.Data.SqlServer
{
    using Zennenex.Infrastructure.DependencyInjection;

    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            var repository = Controller.GetService<IUpgradeLogRepository>();
            repository.GetSingle(x => x.Id == 1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IUpgradeLogRepository>().To<UpgradeLogRepository>();
        }
    }
}
