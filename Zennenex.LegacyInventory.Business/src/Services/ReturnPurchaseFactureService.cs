/*
 * Manages return-purchase factures the same way purchase factures are handled. Inventory
 * transactions and accounting articles are posted or reversed by dedicated handlers, and after
 * each handler call the facture is reloaded by id to update its saved flag and date. Because the
 * handler always runs first, a handler that throws leaves the flag unchanged. Containers are
 * synced against a given list by Id, and they are loaded with the unit relation of each item's
 * units filled in.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.LegacyInventory.Business.Services.InventoryOperations;
using Zennenex.LegacyInventory.Business.Services.AccountingOperations;
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    public class ReturnPurchaseFactureService : GenericEntityService<ReturnPurchaseFacture, IReturnPurchaseFactureRepository>, IReturnPurchaseFactureService
    {
        /// <summary>
        /// Inventory handler for return factures; this class wraps it with the IsInventorySaved
        /// bookkeeping.
        /// </summary>
        private IInventoryOperationService _inventoryOperationService;
        /// <summary>
        /// Accounting handler for return factures; this class wraps it with the IsAccountingSaved
        /// bookkeeping.
        /// </summary>
        private IAccountingOperationService _accountingOperationService;
        private IReturnPurchaseFactureContainerService _returnPurchaseFactureContainerService;
        private IUnitRelationService _unitRelationService;

        public ReturnPurchaseFactureService(
            IReturnPurchaseFactureRepository repository,
            IInventoryTransactionService inventoryTransactionService,
            IArticleService articleService,
            IAccountingBillService accountingBillService,
            IFinancialYearService financialYearService,
            IReturnPurchaseFactureContainerService returnPurchaseFactureContainerService,
            IUnitRelationService unitRelationService)
            : base(repository)
        {
            // Init inventory operation handler
            this._inventoryOperationService = new ReturnPurchaseFactureInventoryOperationService(repository, inventoryTransactionService);
            // Both handlers are created here and receive the repository passed to this
            // constructor, so they do not come from dependency injection.
            this._accountingOperationService = new ReturnPurchaseFactureAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
            this._returnPurchaseFactureContainerService = returnPurchaseFactureContainerService;
            this._unitRelationService = unitRelationService;
        }

        #region IInventoryOperationService Members

        /// <summary>
        /// Posts the transactions, then reloads the facture and stamps IsInventorySaved with the
        /// current local time. A missing id fails at the reload, which happens after the handler
        /// has already run.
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
        /// Removes the transactions first, then clears IsInventorySaved and sets InventorySaveDate
        /// to null.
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
        /// A fixed value for return factures; it differs from the constant used by the purchase
        /// facture service.
        /// </summary>
        public int AccountingArticleTypeId
        {
            get { return 5; }
        }

        /// <summary>
        /// Passes both bill arguments to the handler unchanged, then marks the facture
        /// accounting-saved with the current time.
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
        /// The handler undoes the articles before the flag and date are cleared.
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

        #region IReturnPurchaseFactureService Members

        public void DeleteContainers(int id)
        {
            this._repository.DeleteContainers(id);
        }

        /// <summary>
        /// The serial number is per financial year, and the repository chooses it.
        /// </summary>
        public int GetNewSerialNumber(int financialYearId)
        {
            return this._repository.GetNewSerialNumber(financialYearId);
        }

        /// <summary>
        /// Syncs the stored containers of this return facture with the list. Stored ones whose Id
        /// is not listed are deleted, listed ones with Id 0 are added, and the rest are edited.
        /// Example: stored ids 8 and 9 with incoming ids 9 and 0 deletes 8, edits 9 and adds one.
        /// </summary>
        public void UpdateContainers(int id, List<Model.ReturnPurchaseFactureContainer> containers)
        {
            List<Model.ReturnPurchaseFactureContainer> currents = this._returnPurchaseFactureContainerService.GetMany(i => i.ReturnPurchaseFactureId == id);

            // Compares by Id only and is evaluated lazily inside the foreach.
            var removedIds = currents.Where(i => !containers.Select(i2 => i2.Id).Contains(i.Id));
            foreach (var remove in removedIds)
            {
                this._returnPurchaseFactureContainerService.Delete(remove);
            }

            foreach (var container in containers)
            {
                // Every listed container is pointed at this facture before it is saved.
                container.ReturnPurchaseFactureId = id;

                if (container.Id == 0)
                    this._returnPurchaseFactureContainerService.Add(container);
                else
                    this._returnPurchaseFactureContainerService.Edit(container);
            }
        }

        /// <summary>
        /// Loads the containers with item units and inventory, then sets each UnitRelation from the
        /// first relation matching the item's primary and secondary unit ids. Containers with no
        /// match keep their loaded value.
        /// </summary>
        public IEnumerable<Model.ReturnPurchaseFactureContainer> GetReturnPurchaseFactureContainers(int returnPurchaseFactureId)
        {
            var containers = this._returnPurchaseFactureContainerService.GetMany(pfc => pfc.ReturnPurchaseFactureId == returnPurchaseFactureId,
                 "Item.PrimaryUnit", "Inventory", "Item.SecondaryUnit");

            // A single read of all relations, which are then scanned in memory for each container.
            var unitRelations = this._unitRelationService.GetAll();

            foreach (var pfc in containers)
            {
                var unitRelation = unitRelations.Where(ur =>
                    pfc.Item.PrimaryUnitId == ur.PrimaryUnitId && pfc.Item.SecondaryUnitId == ur.SecondaryUnitId)
                    .FirstOrDefault();

                if (unitRelation != null)
                    pfc.UnitRelation = unitRelation.Relation;
            }

            return containers;
        }  

        #endregion
    }
}
