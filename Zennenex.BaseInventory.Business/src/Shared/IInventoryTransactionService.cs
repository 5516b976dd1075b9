/*
 * Contract for inventory transactions. It adds lookup and delete by module, transaction type and
 * foreign id, plus average-cost pricing.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Business.Shared
{
    public interface IInventoryTransactionService : IEntityService<InventoryTransaction>
    {
        bool Delete(int moduleId, int transactionTypeId, int foreignId);
        IEnumerable<InventoryTransaction> Get(int moduleId, int transactionTypeId, int foreignId);
        double GetItemUnitPrice(int inventoryId, int itemId, DateTime date);
        /// <summary>
        /// With calculatePrice false, a negative-quantity row keeps the caller's UnitPrice instead
        /// of being repriced.
        /// </summary>
        InventoryTransaction Add(InventoryTransaction entity, bool calculatePrice);
    }
}
