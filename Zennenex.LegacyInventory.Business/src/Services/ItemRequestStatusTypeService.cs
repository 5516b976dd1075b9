/*
 * Service for ItemRequestStatusType entities that adds nothing to GenericEntityService. All of its
 * behaviour comes from the base class and the repository passed in.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemRequestStatusTypeService : GenericEntityService<ItemRequestStatusType, IItemRequestStatusTypeRepository>, IItemRequestStatusTypeService
    {
        public ItemRequestStatusTypeService(IItemRequestStatusTypeRepository repository)
            : base(repository)
        {

        }
    }
}
