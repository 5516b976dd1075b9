/*
 * Groups every repository behind one disposable unit that also offers a shared Save and the server
 * clock. SetSession returns the unit itself, so it can be chained before repository calls.
 */
using Zennenex.POS.Data.Repository.Security;
using System;

namespace Zennenex.POS.Data.Repository.Base
{
    public interface IUnitOfWork : IDisposable
    {
        int Save();
        DateTime GetServerDateTime();
        IUnitOfWork SetSession(Entity.Session session);

        ISessionRepository Session { get; }
        IDeviceRepository ConnectedDevice { get; }
        /// <summary>
        /// Gives a generic IRepository for any reference type T.
        /// </summary>
        IRepository<T> Repo<T>() where T : class;
        IUserRepository User { get; }
        IPermissionRepository Permission { get; }
        ILogExceptionTableRepository LogExceptionTable { get; }
        IInvoiceRepository Invoice { get; }
        IWaiterRepository Waiter { get; }
        IBankPosRepository BankPos { get; }
        IWareRepository Ware { get; }
        ITableRepository Table { get; }
        ISettingRepository Setting { get; }
    }
}
