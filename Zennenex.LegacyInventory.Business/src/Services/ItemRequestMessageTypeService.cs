/*
 * Service for ItemRequestMessageType entities that adds nothing to GenericEntityService. All of
 * its behaviour comes from the base class and the repository passed in.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemRequestMessageTypeService : GenericEntityService<ItemRequestMessageType, IItemRequestMessageTypeRepository>, IItemRequestMessageTypeService
    {
        public ItemRequestMessageTypeService(IItemRequestMessageTypeRepository repository)
            : base(repository)
        {

        }
    }
}
