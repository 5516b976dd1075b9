/*
 * Business-layer contract for one entity type: add, edit, delete, and filtered or full reads.
 * Filters are expression trees, so an implementation can translate them into queries, and the
 * string-array overloads name related data to load with the results.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Zennenex.Infrastructure.BusinessLogic
{
    public interface IEntityService<TType>
    {
        TType Add(TType entity);

        TType Edit(TType entity);

        bool Delete(TType entity);

        TType GetSingle(Expression<System.Func<TType, bool>> filter);

        TType GetSingle(Expression<System.Func<TType, bool>> filter, params string[] includePathes);

        List<TType> GetMany(Expression<System.Func<TType, bool>> filter);

        List<TType> GetMany(Expression<System.Func<TType, bool>> filter, params string[] includePathes);

        List<TType> GetAll();

        List<TType> GetAll(params string[] includePathes);
    }
}
