/*
 * Contract for the basic add, delete and update operations on one entity type, plus reading the
 * server time.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.NewBusiness.BaseBusiness
{
    public interface IBaseService <T>
    {
        T Add(T entity);
        void Delete(T entity);
        T Update(T entity);
        void UpdateRange(IEnumerable<T> entity);

        DateTime GetServerDateTime();

    }
}
