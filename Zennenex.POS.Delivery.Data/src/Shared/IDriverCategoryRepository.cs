/*
 * Declares the driver category repository, adding a query that returns categories together with
 * their drivers.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Delivery.Data.Shared
{
    public interface IDriverCategoryRepository : IEntityRepository<DriverCategory> 
    {
        List<DriverCategory> GetAllFactureOutputKinds();
    }
}
