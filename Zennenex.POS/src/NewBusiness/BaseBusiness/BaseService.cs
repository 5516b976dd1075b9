/*
 * Generic create, update and delete over a repository of T. Each call takes a fresh unit of work
 * from the container, does one repository operation, saves and disposes it. Calls share no state,
 * so each write is committed on its own.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.Infrastructure.DependencyInjection;
namespace Zennenex.POS.NewBusiness.BaseBusiness
{
    public class BaseService<T> : IBaseService<T> where T : class
    {
        public T Add(T entity)
        {
            using (var unitOfWork=Controller.GetService<IUnitOfWork>())
            {
                unitOfWork.Repo<T>().Add(entity);
                unitOfWork.Save();
                // The instance passed in is returned after Save.
                return entity;
            }
        }

        public void Delete(T entity)
        {
            using (var unitOfWork=Controller.GetService<IUnitOfWork>())
            {
                unitOfWork.Repo<T>().Delete(entity);
                unitOfWork.Save();
            }
        }

        public T Update(T entity)
        {
            using (var unitOfWork=Controller.GetService<IUnitOfWork>())
            {
                unitOfWork.Repo<T>().Update(entity);
                unitOfWork.Save();
                return entity;
            }
        }

        public void UpdateRange(IEnumerable<T> entities)
        {
            using (var unitOfWork=Controller.GetService<IUnitOfWork>())
            {
                // All given entities are written with a single Save.
                unitOfWork.Repo<T>().UpdateRange(entities);
                unitOfWork.Save();
            }
        }
        public DateTime GetServerDateTime()
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>())
            {
                // Reads the time from the server through the unit of work, not from the local
                // clock.
                return unitOfWork.GetServerDateTime();
            }
        }
    }
}
