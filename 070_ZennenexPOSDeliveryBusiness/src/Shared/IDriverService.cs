using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Delivery.Model;

namespace Zennenex.POS.Delivery.Business.Shared
{
    /// <summary>
    /// The inherited lookups are limited to delivery couriers; the methods declared here apply no
    /// such restriction.
    /// </summary>
    public interface IDriverService : IEntityService<Driver>
    {
        Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter);

        Driver GetSingleFactureOutput(Expression<Func<Driver, bool>> filter, params string[] includePathes);

        List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter);

        List<Driver> GetManyFactureOutputs(Expression<Func<Driver, bool>> filter, params string[] includePathes);

        /// <summary>
        /// Returns couriers of every group.
        /// </summary>
        List<Driver> GetAllFactureOutputs();

        List<Driver> GetAllFactureOutputs(params string[] includePathes);
    }
}
