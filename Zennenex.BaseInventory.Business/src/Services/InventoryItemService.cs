/*
 * Service for inventory items. It inherits the generic entity operations and only adds
 * AddWithIdentity, which forwards to the item repository.
 */
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Services
{
    internal class InventoryItemService : GenericEntityService<InventoryItem, IInventoryItemRepository>, IInventoryItemService
    {
        public InventoryItemService(IInventoryItemRepository repository) : base(repository)
        {

        }
        /// <summary>
        /// Returns the repository's result unchanged.
        /// </summary>
        public InventoryItem AddWithIdentity(InventoryItem entity)
        {
            return _repository.AddWithIdentity(entity);
        }
    }
}
