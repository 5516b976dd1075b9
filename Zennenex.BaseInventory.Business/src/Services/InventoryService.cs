/*
 * Service for inventories. It builds on the generic entity service and adds AddWithIdentity, which
 * goes straight to the repository.
 */
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.BaseInventory.Business.Services
{
    public class InventoryService : GenericEntityService<Inventory, IInventoryRepository>, IInventoryService
    {
        public InventoryService(IInventoryRepository repository) : base(repository)
        {

        }
        /// <summary>
        /// Passes the repository's result through unchanged.
        /// </summary>
        public Inventory AddWithIdentity(Inventory entity)
        {
            return _repository.AddWithIdentity(entity);
        }
    }
}
