using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared
{
    /// <summary>
    /// The opening stock of the items, posted to the inventory and to accounting like a document.
    /// </summary>
    public interface IItemBaseAvailablityService : IEntityService<Item>,
        IInventoryOperationService,
        IAccountingOperationService
    {
    }
}
