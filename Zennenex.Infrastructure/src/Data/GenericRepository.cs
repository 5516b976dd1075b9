/*
 * Context builds a fresh TContext on every read; nothing here disposes it.
 */
using System.Data.Entity;

namespace Zennenex.Infrastructure.Data
{
    public abstract class GenericRepository<TContext>
        where TContext : DbContext, new()
    {
        protected TContext Context { get { return new TContext(); } }
    }
}
