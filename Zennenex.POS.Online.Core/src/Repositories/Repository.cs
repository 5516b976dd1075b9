using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;

namespace Zennenex.POS.Online.Core.Repositories
{
    /// <summary>
    /// Generic repository over one DbContext; Add, Update and Delete save at once unless told not to.
    /// </summary>
    public class Repository<T> where T : class
    {
        protected DbContext Context { get; }

        public Repository(DbContext context)
        {
            Context = context;
        }

        protected DbSet<T> Set => Context.Set<T>();

        public T Get(object id, bool tracking = true)
        {
            // Find checks entities already tracked before it queries the database.
            var entity = Set.Find(id);
            // Untracked reads are detached, so attaching another copy of the same row later does
            // not clash with this one.
            if (!tracking && entity != null)
                Context.Entry(entity).State = EntityState.Detached;
            return entity;
        }

        public IQueryable<T> GetAll()
        {
            // Returns the set without running it; callers compose the query and execute it.
            return Set;
        }

        public T Find(Expression<Func<T, bool>> predicate)
        {
            // Returns the first match in whatever order the database returns, or null if nothing
            // matches.
            return Set.FirstOrDefault(predicate);
        }

        public IQueryable<T> FindWhere(Expression<Func<T, bool>> predicate)
        {
            return Set.Where(predicate);
        }

        public T GetSingle(Expression<Func<T, bool>> predicate, params string[] includes)
        {
            IQueryable<T> query = Set;
            foreach (var include in includes)
                query = query.Include(include);
            return query.FirstOrDefault(predicate);
        }

        public T Add(T entity, bool save = true)
        {
            Set.Add(entity);
            if (save)
                Save();
            return entity;
        }

        public void Update(T entity, bool save = true)
        {
            var entry = Context.Entry(entity);
            // Attaching first lets a detached copy, such as one from Get(id, false), be marked
            // Modified.
            if (entry.State == EntityState.Detached)
                Set.Attach(entity);
            // Modified marks every column as changed, so the whole row is written.
            entry.State = EntityState.Modified;
            if (save)
                Save();
        }

        public void Delete(T entity, bool save = true)
        {
            if (Context.Entry(entity).State == EntityState.Detached)
                Set.Attach(entity);
            Set.Remove(entity);
            if (save)
                Save();
        }

        public void Delete(object id, bool save = true)
        {
            // An unknown id deletes nothing and does not throw.
            var entity = Set.Find(id);
            if (entity != null)
                Delete(entity, save);
        }

        public DbEntityEntry<T> Entry(T entity)
        {
            return Context.Entry(entity);
        }

        /// <summary>
        /// Returns the number of entries written.
        /// </summary>
        public int Save()
        {
            return Context.SaveChanges();
        }
    }
}
