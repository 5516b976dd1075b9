using System;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.Repository.Security;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Base
{
    /// <summary>
    /// Gives every repository the one ZennenexDbContext it was built with, so Save writes their
    /// pending changes together; Dispose disposes that context.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private readonly ZennenexDbContext _context;
        private Session _session;

        private ISessionRepository _sessionRepository;
        private IDeviceRepository _deviceRepository;
        private IUserRepository _userRepository;
        private IPermissionRepository _permissionRepository;
        private ILogExceptionTableRepository _logExceptionTableRepository;
        private IInvoiceRepository _invoiceRepository;
        private IWaiterRepository _waiterRepository;
        private IBankPosRepository _bankPosRepository;
        private IWareRepository _wareRepository;
        private ITableRepository _tableRepository;
        private ISettingRepository _settingRepository;

        /// <summary>
        /// The unit owns this context, and Dispose disposes it.
        /// </summary>
        public UnitOfWork(ZennenexDbContext context)
        {
            _context = context;
        }

        public int Save()
        {
            // One SaveChanges call writes the pending changes of every repository of this unit
            // together.
            return _context.SaveChanges();
        }

        public DateTime GetServerDateTime()
        {
            return _context.GetServerDateTime();
        }

        /// <summary>
        /// Keeps the session the work is done for; returns this unit.
        /// </summary>
        public IUnitOfWork SetSession(Session session)
        {
            _session = session;
            return this;
        }

        /// <summary>
        /// Repo builds a new repository on every call, unlike the cached properties below. Both
        /// kinds share the same context and its tracked entities.
        /// </summary>
        public IRepository<T> Repo<T>() where T : class => new Repository<T>(_context);

        /// <summary>
        /// The first access creates the repository and later accesses reuse it.
        /// </summary>
        public ISessionRepository Session => _sessionRepository ?? (_sessionRepository = new SessionRepository(_context));
        public IDeviceRepository ConnectedDevice => _deviceRepository ?? (_deviceRepository = new DeviceRepository(_context));
        public IUserRepository User => _userRepository ?? (_userRepository = new UserRepository(_context));
        public IPermissionRepository Permission => _permissionRepository ?? (_permissionRepository = new PermissionRepository(_context));
        public ILogExceptionTableRepository LogExceptionTable => _logExceptionTableRepository ?? (_logExceptionTableRepository = new LogExceptionTableRepository(_context));
        public IInvoiceRepository Invoice => _invoiceRepository ?? (_invoiceRepository = new InvoiceRepository(_context));
        public IWaiterRepository Waiter => _waiterRepository ?? (_waiterRepository = new WaiterRepository(_context));
        public IBankPosRepository BankPos => _bankPosRepository ?? (_bankPosRepository = new BankPosRepository(_context));
        public IWareRepository Ware => _wareRepository ?? (_wareRepository = new WareRepository(_context));
        public ITableRepository Table => _tableRepository ?? (_tableRepository = new TableRepository(_context));
        public ISettingRepository Setting => _settingRepository ?? (_settingRepository = new SettingRepository(_context));

        public void Dispose()
        {
            // After this, every repository taken from the unit works on a disposed context.
            _context.Dispose();
        }
    }
}
