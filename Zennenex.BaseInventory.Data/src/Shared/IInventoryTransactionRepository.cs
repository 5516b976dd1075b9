/*
 * Transaction storage contract that extends the generic repository with stored-procedure
 * operations: delete by module, type and foreign id, quantity sums and listings for an inventory,
 * item and date, and a bulk insert.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.BaseInventory.Data.Shared
{
    public interface IInventoryTransactionRepository : IEntityRepository<InventoryTransaction>
    {
        bool Delete(int moduleId, int transactionTypeId, int foreignId);

        double SumQuantity(int inventoryId, int iItemId, DateTime date, int flag);

        List<InventoryTransaction> GetInventoryTransactions(int inventoryId, int iItemId, DateTime date);

        bool InsertBulkInventoryTransactions(List<InventoryTransaction> lInventoryTransaction);
    }
}
