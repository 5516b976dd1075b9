/*
 * Binds each security repository interface to its SQL Server class in the dependency-injection
 * kernel and then issues a first query. Initialize must run before CreateContext, because
 * CreateContext resolves IPermissionRepository from the container.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Security.Data.Shared;

namespace Zennenex.POS.Security.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            // The returned permission is discarded, so this call serves only to run one query
            // against the permissions table.
            Controller.GetService<IPermissionRepository>().GetSingle(a=>a.Id==1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IPermissionRepository>().To<PermissionRepository>();
            DIContainer.Current.Kernel.Bind<IUserGroupPermissionRepository>().To<UserGroupPermissionRepository>();
            DIContainer.Current.Kernel.Bind<IUserGroupRepository>().To<UserGroupRepository>();
            DIContainer.Current.Kernel.Bind<IUserRepository>().To<UserRepository>();
            DIContainer.Current.Kernel.Bind<IPermissionCategoryRepository>().To<PermissionCategoryRepository>();
            DIContainer.Current.Kernel.Bind<IUserDoRepository>().To<UserDoRepository>();
        }
    }
}
