/*
 * Service for Item entities that gets its generic operations from GenericEntityService and adds
 * one call that passes straight through to the repository's AddWithIdentity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemService : GenericEntityService<Item, IItemRepository>, IItemService
    {
        public ItemService(IItemRepository repository)
            : base(repository)
        {

        }

        public Item AddWithIdentity(Item entity)
        {
            // Returns the repository's result unchanged.
            return _repository.AddWithIdentity(entity);
        }
    }
}
