/*
 * Service for Inventory entities that gets its generic operations from GenericEntityService and
 * adds one call that passes straight through to the repository's AddWithIdentity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class InventoryService : GenericEntityService<Inventory, IInventoryRepository>, IInventoryService
    {
        public InventoryService(IInventoryRepository repository)
            : base(repository)
        {

        }

        public Inventory AddWithIdentity(Inventory entity)
        {
            // Returns whatever the repository returns and adds no checks of its own.
            return _repository.AddWithIdentity(entity);
        }
    }
}
