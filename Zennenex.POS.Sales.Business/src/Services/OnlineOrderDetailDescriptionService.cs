/*
 * Business service for OnlineOrderDetailDescription entities that adds nothing to
 * GenericEntityService; all behaviour comes from the base class, which receives the injected
 * repository in the constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class OnlineOrderDetailDescriptionService : GenericEntityService<OnlineOrderDetailDescription, IOnlineOrderDetailDescriptionRepository>, IOnlineOrderDetailDescriptionService
    {
        public OnlineOrderDetailDescriptionService(IOnlineOrderDetailDescriptionRepository repository) : base(repository) { }
    }
}
