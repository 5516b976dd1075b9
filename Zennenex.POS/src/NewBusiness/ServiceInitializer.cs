/*
 * Sets up the business layer. Initialize runs the data layer's own initializer first, then binds
 * each service interface to its implementation in the shared Ninject kernel, so later resolutions
 * of these interfaces from that kernel return the classes in this namespace. SetConsoleSession
 * stores a session in the static ConsoleSession of the base data context.
 */
using Ninject;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;
using Zennenex.POS.NewBusiness.DeviceBusiness;
using Zennenex.POS.NewBusiness.LockBusiness;
using Zennenex.POS.NewBusiness.PermissionBusiness;
using Zennenex.POS.NewBusiness.Sale;
using Zennenex.POS.NewBusiness.SessionBusiness;
using Zennenex.POS.NewBusiness.UserBusiness;

namespace Zennenex.POS.NewBusiness
{
    public class ServiceInitializer
    {
        public static void SetConsoleSession(Session session)
        {
            Data.Context.BaseDbContext.ConsoleSession = session;
        }

        public void Initialize()
        {
            new Data.DataLayerInitializer().Initialize();
            // Ninject bindings without a scope call are transient, so each resolution creates a
            // new service instance.
            DIContainer.Current.Kernel.Bind<Sale.IInvoiceService>().To<Sale.InvoiceService>();
            DIContainer.Current.Kernel.Bind<Sale.IBankPosService>().To<Sale.BankPosService>();
            DIContainer.Current.Kernel.Bind<Sale.IWaiterService>().To<Sale.WaiterService>();
            DIContainer.Current.Kernel.Bind<Sale.IWareService>().To<Sale.WareService>();

            DIContainer.Current.Kernel.Bind<IDeviceService>().To<DeviceService>();
            DIContainer.Current.Kernel.Bind<ILockService>().To<LockService>();
            DIContainer.Current.Kernel.Bind<IPermissionService>().To<PermissionService>();
            DIContainer.Current.Kernel.Bind<ISessionService>().To<SessionService>();
            DIContainer.Current.Kernel.Bind<IUserService>().To<UserService>();

        }
    }
}
