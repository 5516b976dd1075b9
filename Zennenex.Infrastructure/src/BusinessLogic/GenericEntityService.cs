/*
 * Base business service that forwards every IEntityService call to a repository of the same entity
 * type and returns the repository's result unchanged. The repository comes in through the
 * constructor and is shared with subclasses, which can override any virtual member to run their
 * own rules before or after delegating.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;

namespace Zennenex.Infrastructure.BusinessLogic
{
    public abstract class GenericEntityService<TType, TRepository> :IEntityService<TType>
        where TRepository: IEntityRepository<TType> 
    {
        protected readonly TRepository _repository;

        /// <summary>
        /// Stores the repository that all members use; a null argument is kept as is and only fails
        /// on the first call.
        /// </summary>
        public GenericEntityService(TRepository repository)
        {
            _repository = repository;
        }

        public virtual TType Add(TType entity)
        {
            return _repository.Add(entity);
        }

        public virtual TType Edit(TType entity)
        {
            return _repository.Edit(entity);
        }

        public virtual bool Delete(TType entity)
        {
            return _repository.Delete(entity);
        }

        public virtual TType GetSingle(Expression<System.Func<TType, bool>> filter)
        {
            return _repository.GetSingle(filter);
        }

        public virtual TType GetSingle(Expression<System.Func<TType, bool>> filter, params string[] includePathes)
        {
            return _repository.GetSingle(filter, includePathes);
        }

        public virtual List<TType> GetMany(Expression<System.Func<TType, bool>> filter)
        {
            return _repository.GetMany(filter);
        }

        public virtual List<TType> GetMany(Expression<System.Func<TType, bool>> filter, params string[] includePathes)
        {
            return _repository.GetMany(filter, includePathes);
        }

        public virtual List<TType> GetAll()
        {
            return _repository.GetAll();
        }

        public virtual List<TType> GetAll(params string[] includePathes)
        {
            return _repository.GetAll(includePathes);
        }
    }
}
