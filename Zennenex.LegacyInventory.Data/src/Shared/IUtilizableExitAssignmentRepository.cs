/*
 * UtilizableExitAssignment repository contract that combines generic entity access with inventory
 * transaction and accounting article calculation by id. It adds container deletion by id and a new
 * serial number scoped to a financial year id.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IUtilizableExitAssignmentRepository : IEntityRepository<UtilizableExitAssignment>, IInventoryOperationRepository, IAccountingOperationRepository
    {
        void DeleteContainers(int id);

        int GetNewSerialNumber(int financialYearId);
    }
}
