using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    /// <summary>
    /// Items seen as documents of their opening stock ("base availability"), with the stock
    /// movements and accounting articles that opening stock makes.
    /// </summary>
    public interface IItemBaseAvailablityRepository : IEntityRepository<Item>, IInventoryOperationRepository, IAccountingOperationRepository
    {
    }
}
