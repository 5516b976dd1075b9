/*
 * Manages purchase factures on top of the generic entity service. It posts and reverses a
 * facture's inventory transactions and accounting articles through two handler objects, then
 * updates the facture's saved flag and date. Each save or unsave call runs the handler first and
 * only then reloads the facture by id to change its flag, so the flag moves only after the handler
 * returns without throwing. It also syncs a facture's containers with a given list, and it loads
 * them with the unit relation of each item's primary and secondary units.
 */
using Zennenex.LegacyInventory.Business.Services.InventoryOperations;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.LegacyInventory.Business.Services.AccountingOperations;
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    public class PurchaseFactureService : GenericEntityService<PurchaseFacture, IPurchaseFactureRepository>, IPurchaseFactureService
    {
        /// <summary>
        /// Handles the inventory-transaction work for a facture id; this service adds the flag
        /// bookkeeping around it.
        /// </summary>
        private IInventoryOperationService _inventoryOperationService;
        /// <summary>
        /// Handles the accounting-article work for a facture id; this service adds the flag
        /// bookkeeping around it.
        /// </summary>
        private IAccountingOperationService _accountingOperationService;
        private IPurchaseFactureContainerService _purchaseFactureContainerService;
        private IUnitRelationService _unitRelationService;

        public PurchaseFactureService(
            IPurchaseFactureRepository repository,
            IInventoryTransactionService inventoryTransactionService,
            IArticleService articleService,
			IAccountingBillService accountingBillService,
			IFinancialYearService financialYearService,
            IPurchaseFactureContainerService purchaseFactureContainerService,
            IUnitRelationService unitRelationService)
            : base(repository)
        {
            // Init inventory operation handler
            this._inventoryOperationService = new PurchaseFactureInventoryOperationService(repository, inventoryTransactionService);
            // Both handlers are built here with new rather than injected, and both receive the
            // same repository that is passed to the base class.
            this._accountingOperationService = new PurchaseFactureAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
            this._purchaseFactureContainerService = purchaseFactureContainerService;
            this._unitRelationService = unitRelationService;
        }

        #region IInventoryOperationService Members

        /// <summary>
        /// Posts the transactions through the handler, then reloads the facture and sets
        /// IsInventorySaved with the current local time. The reloaded facture is used without a
        /// null check, so the id must exist.
        /// </summary>
        public void AddInventoryTransactions(int id)
        {
            this._inventoryOperationService.AddInventoryTransactions(id);
            
            var facture = this._repository.GetSingle(f => f.Id == id);

            facture.IsInventorySaved = true;
            facture.InventorySaveDate = DateTime.Now;
            this._repository.Edit(facture);
        }

        /// <summary>
        /// Mirrors AddInventoryTransactions: it removes the transactions first, then clears the
        /// flag and sets InventorySaveDate to null.
        /// </summary>
        public void RemoveInventoryTransactions(int id)
        {
            this._inventoryOperationService.RemoveInventoryTransactions(id);

            var facture = this._repository.GetSingle(f => f.Id == id);
            facture.IsInventorySaved = false;
            facture.InventorySaveDate = null;
            this._repository.Edit(facture);
        }

        public List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            return this._inventoryOperationService.GetInventoryTransactions(id);
        }

        #endregion

        #region IAccountingOperationService Members

        /// <summary>
        /// A fixed value for purchase factures; ReturnPurchaseFactureService returns a different
        /// constant.
        /// </summary>
        public int AccountingArticleTypeId
        {
            get { return 1; }
        }

        /// <summary>
        /// createNewAccountingBill and accountingBillId go to the handler unchanged; only after it
        /// returns is the facture marked accounting-saved with the current time.
        /// </summary>
        public void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            this._accountingOperationService.SaveAccountingArticles(id, createNewAccountingBill, accountingBillId);

            var facture = this._repository.GetSingle(f => f.Id == id);

            facture.IsAccountingSaved = true;
            facture.AccountingSaveDate = DateTime.Now;
            this._repository.Edit(facture);
        }

        /// <summary>
        /// Reverses SaveAccountingArticles in the same order: the handler runs first, then
        /// IsAccountingSaved and AccountingSaveDate are cleared.
        /// </summary>
        public void UnsaveAccountingArticles(int id)
        {
            this._accountingOperationService.UnsaveAccountingArticles(id);

            var facture = this._repository.GetSingle(f => f.Id == id);
            facture.IsAccountingSaved = false;
            facture.AccountingSaveDate = null;
            this._repository.Edit(facture);
        }

        public IEnumerable<POS.Model.Accounting.EntityModels.Article> GetAccountingArticles(int id)
        {
            return this._accountingOperationService.GetAccountingArticles(id);
        }

        #endregion

        #region IPurchaseFactureService Members

        public void DeleteContainers(int id)
        {
            this._repository.DeleteContainers(id);
        }

        /// <summary>
        /// The number is scoped to financialYearId, and the repository chooses its value.
        /// </summary>
        public int GetNewSerialNumber(int financialYearId)
        {
            return this._repository.GetNewSerialNumber(financialYearId);
        }

        /// <summary>
        /// Makes the stored containers of facture id match the given list. Stored containers whose
        /// Id is absent from the list are deleted, then each listed container is added when its Id
        /// is 0 or edited otherwise. Example: stored ids 4 and 5 with incoming ids 5 and 0 deletes
        /// 4, edits 5 and adds the new one. An empty list deletes every stored container.
        /// </summary>
        public void UpdateContainers(int id, List<Model.PurchaseFactureContainer> containers)
        {
            List<Model.PurchaseFactureContainer> currents = this._purchaseFactureContainerService.GetMany(i => i.PurchaseFactureId == id);

            // Matching is by Id only, and the query is evaluated lazily by the foreach below.
            var removedIds = currents.Where(i => !containers.Select(i2 => i2.Id).Contains(i.Id));
            foreach (var remove in removedIds)
            {
                this._purchaseFactureContainerService.Delete(remove);
            }

            foreach (var container in containers)
            {
                // Set before Add or Edit, so every listed container ends up attached to this
                // facture whatever id it carried.
                container.PurchaseFactureId = id;

                if (container.Id == 0)
                    this._purchaseFactureContainerService.Add(container);
                else
                    this._purchaseFactureContainerService.Edit(container);
            }
        }

        /// <summary>
        /// Loads the facture's containers with item units and inventory, then fills each
        /// container's UnitRelation from the first stored relation whose primary and secondary unit
        /// ids match its item. Example: an item with PrimaryUnitId 2 and SecondaryUnitId 6 takes
        /// Relation from the relation stored for the pair (2, 6).
        /// </summary>
        public IEnumerable<Model.PurchaseFactureContainer> GetPurchaseFactureContainers(int purchaseFactureId)
        {
            var containers = this._purchaseFactureContainerService.GetMany(pfc => pfc.PurchaseFactureId == purchaseFactureId, 
                "Item.PrimaryUnit", "Inventory", "Item.SecondaryUnit");

            // All relations are read once and then matched in memory for each container, rather
            // than with a query per container.
            var unitRelations = this._unitRelationService.GetAll();

            foreach(var pfc in containers)
            {
                // pfc.Item is dereferenced here, which relies on Item being loaded by the GetMany
                // paths above.
                var unitRelation = unitRelations.Where(ur =>
                    pfc.Item.PrimaryUnitId == ur.PrimaryUnitId && pfc.Item.SecondaryUnitId == ur.SecondaryUnitId)
                    .FirstOrDefault();

                // With no matching relation, the container keeps whatever UnitRelation value it
                // was loaded with.
                if (unitRelation != null)
                    pfc.UnitRelation = unitRelation.Relation;
            }

            return containers;
        }

        #endregion

    }
}
