/*
 * Repository contract for CostFacture that combines the generic entity operations with inventory
 * transaction and accounting article calculation by id. It adds one call that deletes containers
 * by id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface ICostFactureRepository : IEntityRepository<CostFacture>, IInventoryOperationRepository, IAccountingOperationRepository
    {
        void DeleteContainers(int id);
    }
}
