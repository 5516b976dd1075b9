/*
 * Service for TempOrderItem entities whose only member is a constructor passing the repository to
 * GenericEntityService, which provides all behaviour.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class TempOrderItemService : GenericEntityService<TempOrderItem, ITempOrderItemRepository>, ITempOrderItemService
    {
        public TempOrderItemService(ITempOrderItemRepository repository) : base(repository) { }

        
    }
}
