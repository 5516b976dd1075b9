/*
 * Records stock movements. A movement with negative quantity is priced at the item's weighted
 * average cost as of its date before it is saved. Module-level lookups and deletes use the module
 * id, transaction type and foreign id together.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Business.Services
{
    internal class InventoryTransactionService : GenericEntityService<InventoryTransaction, IInventoryTransactionRepository>, IInventoryTransactionService
    {
        public InventoryTransactionService(IInventoryTransactionRepository repository) : base(repository)
        {

        }
        public override InventoryTransaction Add(InventoryTransaction entity)
        {
            // A negative quantity overwrites any UnitPrice the caller set. The new row is not
            // stored yet, so it does not count in its own price.
            if (entity.Quantity < 0) entity.UnitPrice = GetItemUnitPrice(entity.InventoryId, entity.ItemId, entity.Date);
            return base.Add(entity);
        }
        public bool Delete(int moduleId, int transactionTypeId, int foreignId)
        {
            return _repository.Delete(moduleId, transactionTypeId, foreignId);
        }
        public IEnumerable<InventoryTransaction> Get(int moduleId, int transactionTypeId, int foreignId)
        {
            // A row is returned only if all three ids match.
            return _repository.GetMany(it => it.InventoryModuleId == moduleId && it.ModuleTransactionTypeId == transactionTypeId && it.ModuleForeignId == foreignId);
        }
        /// <summary>
        /// Example: +10 at 5 and +10 at 8 on or before the date give a quantity of 20 and a cost of
        /// 130, so the price is 6.5.
        /// </summary>
        public double GetItemUnitPrice(int inventoryId, int itemId, DateTime date)
        {
            double existsQty = 0;
            double existsCost = 0;
            try
            {
                existsQty = _repository.GetMany(it => it.InventoryId == inventoryId &&
                                                       it.ItemId == itemId && it.Date <= date).Sum(it => it.Quantity);
            }
            catch { }
            if (existsQty <= 0)
            {
                // When the net quantity is zero or below, the price comes from the latest incoming
                // row on or before the date. With no such row it is 0.
                InventoryTransaction lastIn = _repository.GetMany(it => it.InventoryId == inventoryId &&
                                                       it.ItemId == itemId && it.Date <= date && it.Quantity >= 0).OrderByDescending(it => it.Date).FirstOrDefault();
                if (lastIn == null) return 0;
                else return lastIn.UnitPrice;
            }
            try
            {
                existsCost = _repository.GetMany(it => it.InventoryId == inventoryId &&
                                                       it.ItemId == itemId && it.Date <= date).Sum(it => it.Quantity * it.UnitPrice);
            }
            catch { }
            // If the cost sum failed, existsCost is 0 and the result is 0. existsQty is positive
            // at this point.
            return existsCost / existsQty;
        }
        public InventoryTransaction Add(InventoryTransaction entity, bool calculatePrice)
        {
            // this.Add calls the override above, which reprices the row. Every other case goes to
            // base.Add and keeps the caller's UnitPrice.
            if (entity.Quantity < 0 && calculatePrice) return this.Add(entity);
            return base.Add(entity);
        }
    }
}
