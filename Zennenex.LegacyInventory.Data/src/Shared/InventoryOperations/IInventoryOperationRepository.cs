/*
 * Declares one call that computes the list of inventory transactions for a single record, given
 * its integer id.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Data.Shared.InventoryOperations
{
    public interface IInventoryOperationRepository
    {
        List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id);

    }
}
