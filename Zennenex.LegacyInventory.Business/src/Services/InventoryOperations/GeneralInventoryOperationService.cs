/*
 * Copies the stock movements calculated for a legacy inventory operation into the shared inventory
 * transaction service. Each one is tagged with the module id from ModuleProperties, a type id from
 * the subclass and the operation id. Subclasses supply only that type id and the description text.
 * Add, Remove and Get all use the same module, type and id key, so transactions written by Add are
 * the ones later deleted or returned.
 */
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.LegacyInventory.Data.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services.InventoryOperations
{
    public abstract class GeneralInventoryOperationService : IInventoryOperationService
    {
        protected IInventoryOperationRepository _repository;
        protected IInventoryTransactionService _inventoryTransactionService;

        /// <summary>
        /// Called once per AddInventoryTransactions call, and its text is shared by every
        /// transaction in the batch.
        /// </summary>
        protected abstract string GetDescriptions(int id);
        protected abstract int InventoryTransactionTypeId { get; }

        public GeneralInventoryOperationService(IInventoryOperationRepository repository, IInventoryTransactionService inventoryTransactionService)
        {
            _repository = repository;
            _inventoryTransactionService = inventoryTransactionService;
        }

        public virtual void AddInventoryTransactions(int id)
        {
            var legacyInventoryTransactions = _repository.CalculateInventoryTransactions(id);

            // All transactions are built before any is added, so an exception while mapping
            // happens before the first Add.
            var inventoryTransactions = new List<InventoryTransaction>();

            var descriptions = this.GetDescriptions(id);

            foreach (var legacyInventoryTransaction in legacyInventoryTransactions)
            {
                // Example: three calculated rows for operation 12 give three transactions, each
                // with ModuleForeignId 12, this class's type id and the same descriptions.
                inventoryTransactions.Add(new InventoryTransaction
                {
                    Date = legacyInventoryTransaction.Date,
                    InventoryId = legacyInventoryTransaction.InventoryId,
                    InventoryModuleId = ModuleProperties.InventoryModuleId,
                    ItemId = legacyInventoryTransaction.ItemId,
                    ModuleForeignId = id,
                    ModuleTransactionTypeId = InventoryTransactionTypeId,
                    Quantity = legacyInventoryTransaction.Quantity,
                    UnitPrice = legacyInventoryTransaction.UnitPrice,
                    Descriptions = descriptions
                });
            }

            foreach (var inventoryTransaction in inventoryTransactions)
            {
                _inventoryTransactionService.Add(inventoryTransaction);
            }
        }

        public virtual void RemoveInventoryTransactions(int id)
        {
            // Deletes by the same key that Add writes, so only this operation's transactions of
            // this type are removed.
            _inventoryTransactionService.Delete(ModuleProperties.InventoryModuleId, InventoryTransactionTypeId, id);
        }

        public virtual List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            // ToList turns the service result into a list on every call.
            return _inventoryTransactionService.Get(ModuleProperties.InventoryModuleId, InventoryTransactionTypeId, id).ToList();
        }
    }
}
