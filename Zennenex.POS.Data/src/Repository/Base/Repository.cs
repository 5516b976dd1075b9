using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Zennenex.POS.Data.Context;

namespace Zennenex.POS.Data.Repository.Base
{
    /// <summary>
    /// Generic repository over the unit of work's ZennenexDbContext.
    /// </summary>
    public class Repository<T> : IRepository<T> where T : class
    {
        protected ZennenexDbContext Context { get; }

        public Repository(ZennenexDbContext context)
        {
            Context = context;
        }

        protected DbSet<T> Set => Context.Set<T>();

        public T Get(object id)
        {
            // Find returns a tracked entity without querying. Otherwise it queries the database
            // and returns null on no match.
            return Set.Find(id);
        }

        public IEnumerable<T> GetMany(Expression<Func<T, bool>> where = null)
        {
            // ToList runs the query now, so the results stay usable after the context is disposed.
            return where == null ? Set.ToList() : Set.Where(where).ToList();
        }

        public T FirstOrDefault(Expression<Func<T, bool>> where, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null)
        {
            IQueryable<T> query = Set;
            // "Lines, Waiter" becomes Include("Lines") and Include("Waiter"). Empty pieces are
            // dropped, and null means none.
            foreach (var property in (includeProperties ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                query = query.Include(property.Trim());
            query = query.Where(where);
            if (orderBy != null)
                query = orderBy(query);
            return query.FirstOrDefault();
        }

        public int Max(Expression<Func<T, int>> selector, Expression<Func<T, bool>> where = null)
        {
            IQueryable<T> query = where == null ? Set : Set.Where(where);
            var values = query.Select(selector);
            // Max over no rows throws, so Any guards it and an empty match gives 0. This costs two
            // queries.
            return values.Any() ? values.Max() : 0;
        }

        public T Add(T entity)
        {
            return Set.Add(entity);
        }

        public void Update(T entity)
        {
            // A detached entity is attached first, because its state can only be set once it is
            // tracked. Every property is then marked modified.
            if (Context.Entry(entity).State == EntityState.Detached)
                Set.Attach(entity);
            Context.Entry(entity).State = EntityState.Modified;
        }

        public void UpdateRange(IEnumerable<T> entities)
        {
            foreach (var entity in entities)
                Update(entity);
        }

        public void Delete(T entity)
        {
            // Remove throws on an entity the context does not track, so a detached one is attached
            // first.
            if (Context.Entry(entity).State == EntityState.Detached)
                Set.Attach(entity);
            Set.Remove(entity);
        }
    }
}
