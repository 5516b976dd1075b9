/*
 * Data-layer contract that mirrors IEntityService member for member, so a service can forward each
 * call unchanged. Delete reports success as a bool, single reads return one entity, and the other
 * reads return lists.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Zennenex.Infrastructure.Data
{
    public interface IEntityRepository<TType>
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
