using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Zennenex.POS.Data.SqlServer
{
    /// <summary>
    /// The data context the repositories are built over; each repository saves its own changes.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        DbSet<T> Set<T>() where T : class;
        DbEntityEntry<T> Entry<T>(T entity) where T : class;
        Database Database { get; }
        int SaveChanges();
        /// <summary>
        /// Inserts the entity with the id it already holds (the table's identity is switched off for it).
        /// </summary>
        T AddWithIdentity<T>(T entity) where T : class;
    }
}
