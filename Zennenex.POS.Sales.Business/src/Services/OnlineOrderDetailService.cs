/*
 * Service for OnlineOrderDetail entities built entirely on GenericEntityService; it declares no
 * members beyond a constructor that hands the injected repository to the base.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class OnlineOrderDetailService : GenericEntityService<OnlineOrderDetail, IOnlineOrderDetailRepository>, IOnlineOrderDetailService
    {
        public OnlineOrderDetailService(IOnlineOrderDetailRepository repository) : base(repository) { }


    }
}
