/*
 * Exposes the categories-with-drivers read by forwarding to DeliveryContext. The context taken
 * from Context is disposed once the call returns, and the returned list is already fully built.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Delivery.Data.Shared;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class DriverCategoryRepository : GenericEntityRepository<DriverCategory, DeliveryContext>, IDriverCategoryRepository
    {
        public List<DriverCategory> GetAllFactureOutputKinds()
        {
            using (var context = this.Context)
            {
                return context.GetAllFactureOutputKinds();
            }
        }
    }
}
