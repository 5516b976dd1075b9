/*
 * Entity contract for OnlineOrder plus DeleteOnlineOrderDetails, keyed by an int id.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IOnlineOrderService : IEntityService<OnlineOrder>
    {
        void DeleteOnlineOrderDetails(int id);
    }
}
