/*
 * Registers the data layer with the shared dependency container by binding the unit of work, the
 * database context and each repository interface to its concrete class on
 * DIContainer.Current.Kernel. Initialize has to run before any of these interfaces is resolved.
 * Every repository shown takes a ZennenexDbContext in its constructor, and the context binding
 * below is what supplies it.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.Repository;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Data.Repository.Security;

namespace Zennenex.POS.Data
{
    public class DataLayerInitializer
    {
        public void Initialize()
        {

            DIContainer.Current.Kernel.Bind<IUnitOfWork>().To<UnitOfWork>();

            // Only the closed type IRepository<object> is bound here; the entity repositories
            // below are bound by their own interfaces.
            DIContainer.Current.Kernel.Bind<IRepository<object>>().To<Repository<object>>();

            // context
            DIContainer.Current.Kernel.Bind<ZennenexDbContext>().To<ZennenexDbContext>().WithConstructorArgument("connectionString", ZennenexDbContext.GetConnectionString());

            DIContainer.Current.Kernel.Bind<IBankPosRepository>().To<BankPosRepository>();

            DIContainer.Current.Kernel.Bind<ITableRepository>().To<TableRepository>();

            DIContainer.Current.Kernel.Bind<IInvoiceRepository>().To<InvoiceRepository>();

            DIContainer.Current.Kernel.Bind<IDeviceRepository>().To<DeviceRepository>();

            DIContainer.Current.Kernel.Bind<ILogExceptionTableRepository>().To<LogExceptionTableRepository>();

            DIContainer.Current.Kernel.Bind<IPermissionRepository>().To<PermissionRepository>();

            DIContainer.Current.Kernel.Bind<ISessionRepository>().To<SessionRepository>();

            DIContainer.Current.Kernel.Bind<IUserRepository>().To<UserRepository>();

            DIContainer.Current.Kernel.Bind<IWaiterRepository>().To<WaiterRepository>();

            DIContainer.Current.Kernel.Bind<IWareRepository>().To<WareRepository>();

            DIContainer.Current.Kernel.Bind<ISettingRepository>().To<SettingRepository>();
        }
    }
}
