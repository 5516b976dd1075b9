using System.Data.Entity;
using System.Linq;
using System.Reflection;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// What every repository of Zennenex.POS.Business offers over its table; each change is saved at once.
    /// </summary>
    public interface IRepository<T> where T : class
    {
        IQueryable<T> GetAll();
        T Get(int id);
        T Add(T entity);
        T AddWithIdentity(T entity);
        T Update(T entity);
        void Delete(int id);
    }

    public class Repository<T> : IRepository<T> where T : class
    {
        protected IUnitOfWork UnitOfWork { get; }

        public Repository(IUnitOfWork unitOfWork)
        {
            UnitOfWork = unitOfWork;
        }

        protected DbSet<T> Set => UnitOfWork.Set<T>();

        public IQueryable<T> GetAll()
        {
            return Set;
        }

        public T Get(int id)
        {
            return Set.Find(id);
        }

        public T Add(T entity)
        {
            Set.Add(entity);
            UnitOfWork.SaveChanges();
            return entity;
        }

        public T AddWithIdentity(T entity)
        {
            return UnitOfWork.AddWithIdentity(entity);
        }

        /// <summary>
        /// An entity read through this repository is saved as it stands; one from elsewhere gives its values to the
        /// entity of the same id this context already holds, or else is attached as modified.
        /// </summary>
        public T Update(T entity)
        {
            if (UnitOfWork.Entry(entity).State == EntityState.Detached)
            {
                PropertyInfo id = typeof(T).GetProperty("Id");
                T tracked = Set.Local.FirstOrDefault(e => Equals(id.GetValue(e), id.GetValue(entity)));
                if (tracked != null)
                {
                    UnitOfWork.Entry(tracked).CurrentValues.SetValues(entity);
                    entity = tracked;
                }
                else
                    UnitOfWork.Entry(entity).State = EntityState.Modified;
            }
            UnitOfWork.SaveChanges();
            return entity;
        }

        public virtual void Delete(int id)
        {
            Set.Remove(Set.Find(id));
            UnitOfWork.SaveChanges();
        }
    }
}
