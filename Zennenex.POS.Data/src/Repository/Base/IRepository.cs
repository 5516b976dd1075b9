using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Zennenex.POS.Data.Repository.Base
{
    /// <summary>
    /// Reads and changes of one entity set inside a unit of work; changes are written by the
    /// unit's Save.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        T Get(object id);
        IEnumerable<T> GetMany(Expression<Func<T, bool>> where = null);
        /// <summary>
        /// includeProperties is a comma-separated list of navigation properties to load.
        /// </summary>
        T FirstOrDefault(Expression<Func<T, bool>> where, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, string includeProperties = null);
        /// <summary>
        /// Largest value of selector over the rows matching where; 0 when none match.
        /// </summary>
        int Max(Expression<Func<T, int>> selector, Expression<Func<T, bool>> where = null);
        T Add(T entity);
        void Update(T entity);
        void UpdateRange(IEnumerable<T> entities);
        void Delete(T entity);
    }
}
