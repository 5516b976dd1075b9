/*
 * Implements the repository contract over an Entity Framework DbContext for any class entity type.
 * Every method opens its own TContext in a using block, so no change tracking carries over between
 * calls. Reads use AsNoTracking and return detached entities, and writes attach or re-add whatever
 * they receive. The include-path overloads add one Include per string before filtering and
 * materialising.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Linq.Expressions;

namespace Zennenex.Infrastructure.Data
{
    public abstract class GenericEntityRepository<TType, TContext>:IEntityRepository<TType>
         where TType : class
         where TContext : DbContext, new()
    {
        #region Properties

        /// <summary>
        /// Builds a new context on every read and never disposes it; the methods below create and
        /// dispose their own instead.
        /// </summary>
        protected TContext Context { get { return new TContext(); } }

        #endregion

        #region Methods

        public virtual TType Add(TType entity)
        {
            using (var context = new TContext())
            {
                context.Set<TType>().Add(entity);
                context.SaveChanges();
            }
            // The same instance is returned, and Entity Framework writes any store-generated keys
            // back onto it during SaveChanges.
            return entity;
        }

        public virtual TType Edit(TType entity)
        {
            using (var context = new TContext())
            {
                // AddOrUpdate matches on the entity key, updating a matching row or inserting one
                // when none matches, so Edit also creates rows that are missing.
                context.Set<TType>().AddOrUpdate(entity);
                context.SaveChanges();
            }
            return entity;
        }

        public virtual bool Delete(TType entity)
        {
            using (var context = new TContext())
            {
                // This fresh context does not yet track the incoming entity, so it must be
                // attached before Remove can mark it deleted.
                context.Set<TType>().Attach(entity);
                context.Set<TType>().Remove(entity);
                // Any exception thrown while saving is caught and reported as false rather than
                // propagated.
                try
                {
                    context.SaveChanges();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public virtual TType GetSingle(Expression<System.Func<TType, bool>> filter)
        {
            using (var context = new TContext())
                return context.Set<TType>().AsNoTracking().Where(filter).FirstOrDefault();
        }

        public virtual TType GetSingle(Expression<System.Func<TType, bool>> filter, params string[] includePathes)
        {
            using (var context = new TContext())
            {
                var query = context.Set<TType>().AsQueryable();

                // Each path adds one Include to the query; an empty array leaves the query
                // unchanged.
                foreach (var path in includePathes)
                    query = query.Include(path);

                return query.AsNoTracking().Where(filter).FirstOrDefault();
            }
        }


        public virtual List<TType> GetAll()
        {
            using (var context = new TContext())
                return context.Set<TType>().AsNoTracking().ToList();
        }

        public virtual List<TType> GetAll(params string[] includePathes)
        {
            using (var context = new TContext())
            {
                var query = context.Set<TType>().AsQueryable();

                foreach (var path in includePathes)
                    query = query.Include(path);


                return query.AsNoTracking().ToList();
            }
        }

        public virtual List<TType> GetMany(Expression<System.Func<TType, bool>> filter)
        {
            using (var context = new TContext())
                return context.Set<TType>().AsNoTracking().Where(filter).ToList();
        }

        public virtual List<TType> GetMany(Expression<System.Func<TType, bool>> filter, params string[] includePathes)
        {
            using (var context = new TContext())
            {
                var query = context.Set<TType>().AsQueryable();

                foreach (var path in includePathes)
                    query = query.Include(path);

                return query.AsNoTracking().Where(filter).ToList();

            }
        }

        #endregion
    }
}
