/*
 * Contract for adding, removing and listing the InventoryTransaction records that one inventory
 * document produces, keyed by document id.
 */
using Zennenex.POS.Model.BaseInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared.InventoryOperations
{
    public interface IInventoryOperationService
    {
        void AddInventoryTransactions(int id);
        void RemoveInventoryTransactions(int id);
        List<InventoryTransaction> GetInventoryTransactions(int id);
    }
}
