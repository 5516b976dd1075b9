/*
 * Service for ItemCategory entities that gets its generic operations from GenericEntityService and
 * adds one call that passes straight through to the repository's AddWithIdentity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemCategoryService : GenericEntityService<ItemCategory, IItemCategoryRepository>, IItemCategoryService
    {
        public ItemCategoryService(IItemCategoryRepository repository)
            : base(repository)
        {

        }

        public ItemCategory AddWithIdentity(ItemCategory entity)
        {
            // Returns the repository's result as is, with no checks here.
            return _repository.AddWithIdentity(entity);
        }
    }
}
