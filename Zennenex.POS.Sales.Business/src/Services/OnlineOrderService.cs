/*
 * Service for OnlineOrder entities built on GenericEntityService, adding DeleteOnlineOrderDetails,
 * which passes the id unchanged to the base's _repository and does no checks itself.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class OnlineOrderService : GenericEntityService<OnlineOrder, IOnlineOrderRepository>, IOnlineOrderService
    {
        public OnlineOrderService(IOnlineOrderRepository repository) : base(repository) { }

        public void DeleteOnlineOrderDetails(int id)
        {
            _repository.DeleteOnlineOrderDetails(id);
        }


    }
}
