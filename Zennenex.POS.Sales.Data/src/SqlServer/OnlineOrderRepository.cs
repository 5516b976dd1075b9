/*
 * Serves OnlineOrder entities through the generic repository over SalesContext and adds one call
 * that deletes an order's details by order id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class OnlineOrderRepository : GenericEntityRepository<OnlineOrder, SalesContext>, IOnlineOrderRepository
    {
        public void DeleteOnlineOrderDetails(int id)
        {
            // The using block disposes the context taken from Context once the delete returns or
            // throws.
            using (var context = Context)
            {
                context.DeleteOnlineOrderDetails(id);
            }
        }
    }
}
