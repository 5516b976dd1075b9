/*
 * Data-access contract for OnlineOrder entities. It adds deletion of an order's details by id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IOnlineOrderRepository : IEntityRepository<OnlineOrder>
    {
        void DeleteOnlineOrderDetails(int id);
    }
}
