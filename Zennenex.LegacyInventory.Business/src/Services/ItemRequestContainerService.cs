/*
 * Service for ItemRequestContainer rows with no behaviour beyond GenericEntityService.
 * ItemRequestService reads and rewrites a request's container rows through this type's interface.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemRequestContainerService : GenericEntityService<ItemRequestContainer, IItemRequestContainerRepository>, IItemRequestContainerService
    {
        public ItemRequestContainerService(IItemRequestContainerRepository repository)
            : base(repository)
        {

        }
    }
}
