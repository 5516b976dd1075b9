/*
 * SQL Server repository for inventory transactions that forwards each custom operation to the
 * matching BaseInventoryContext method, taking the context in a using block so it is disposed when
 * the call returns. Each result is computed or materialized into a list before that disposal.
 */
using System;
using System.Collections.Generic;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class InventoryTransactionRepository : GenericEntityRepository<InventoryTransaction, BaseInventoryContext>, IInventoryTransactionRepository
    {
        public bool Delete(int moduleId, int transactionTypeId, int foreignId)
        {
            using (var ctx = this.Context)
            {
                ctx.DeleteInventoryTransactions(moduleId, transactionTypeId, foreignId);

                // Always true once the procedure completes; a database failure surfaces as an
                // exception rather than as false.
                return true;
            }
        }

        public double SumQuantity(int inventoryId, int iItemId, DateTime date, int flag)
        {
            using (var ctx = this.Context)
            {
                return ctx.GetSumQuantityInventoryTransactions(inventoryId, iItemId, date, flag);
            }
        }

        public List<InventoryTransaction> GetInventoryTransactions(int inventoryId, int iItemId, DateTime date)
        {
            using (var ctx = this.Context)
            {
                return ctx.GetInventoryTransactions(inventoryId, iItemId, date);
            }
        }

        /// <summary>
        /// Unlike Delete, failures during the copy are logged by the context and reported as false.
        /// </summary>
        public bool InsertBulkInventoryTransactions(List<InventoryTransaction> lInventoryTransaction)
        {
            using (var ctx = this.Context)
            {
                return ctx.InsertBulkInventoryTransactions(lInventoryTransaction);
            }
        }
    }
}
