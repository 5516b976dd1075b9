/*
 * Service for ItemRequestMessage rows with no behaviour beyond GenericEntityService.
 * ItemRequestService adds its status and facture messages through this type's interface.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemRequestMessageService : GenericEntityService<ItemRequestMessage, IItemRequestMessageRepository>, IItemRequestMessageService
    {
        public ItemRequestMessageService(IItemRequestMessageRepository repository)
            : base(repository)
        {

        }
    }
}
