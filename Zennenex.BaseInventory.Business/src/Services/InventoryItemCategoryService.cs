/*
 * Service for item categories. It takes its standard operations from the generic entity service
 * and adds AddWithIdentity, which hands the entity straight to the category repository.
 */
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Services
{
    internal class InventoryItemCategoryService : GenericEntityService<InventoryItemCategory, IInventoryItemCategoryRepository>, IInventoryItemCategoryService
    {
        public InventoryItemCategoryService(IInventoryItemCategoryRepository repository) : base(repository)
        {

        }
        /// <summary>
        /// Returns whatever the repository's AddWithIdentity returns, with no extra checks.
        /// </summary>
        public InventoryItemCategory AddWithIdentity(InventoryItemCategory entity)
        {
            return _repository.AddWithIdentity(entity);
        }
    }
}
