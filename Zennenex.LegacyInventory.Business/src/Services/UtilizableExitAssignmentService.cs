/*
 * Business service for utilizable exit assignments that combines generic entity access with
 * inventory and accounting posting. The inventory and accounting calls go to helper services built
 * in the constructor over the same repository. After each save or unsave, the assignment is
 * re-read and its saved flag and date are updated. Container edits go through the container
 * service, and container reads are filled in with unit relations.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.LegacyInventory.Business.Services.AccountingOperations;
using Zennenex.LegacyInventory.Business.Services.InventoryOperations;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using System.Collections.Generic;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.POS.Model.Accounting.EntityModels;
using System.Linq;
using System;

namespace Zennenex.LegacyInventory.Business.Services
{
    public class UtilizableExitAssignmentService : GenericEntityService<UtilizableExitAssignment, IUtilizableExitAssignmentRepository>, IUtilizableExitAssignmentService, IInventoryOperationService, IAccountingOperationService
    {
        /// <summary>
        /// Built in the constructor rather than injected, so both helpers work over the repository
        /// passed to this service.
        /// </summary>
        private IInventoryOperationService _inventoryOperationService;
        private IAccountingOperationService _accountingOperationService;
        private IUtilizableExitAssignmentContainerService _utilizableExitAssignmentContainerService;
        private IUnitRelationService _unitRelationService;

        /// <summary>
        /// The transaction, article, accounting bill and financial-year services are only passed on
        /// to the helpers; the container and unit relation services are kept for the container
        /// methods.
        /// </summary>
        public UtilizableExitAssignmentService(IUtilizableExitAssignmentRepository repository, IInventoryTransactionService inventoryTransactionService, IArticleService articleService
            , IAccountingBillService accountingBillService, IFinancialYearService financialYearService
            , IUtilizableExitAssignmentContainerService utilizableExitAssignmentContainerService, IUnitRelationService unitRelationService)
            : base(repository)
        {
            _inventoryOperationService = new UtilizableExitAssignmentInventoryOperationService(repository, inventoryTransactionService);
            _accountingOperationService = new UtilizableExitAssignmentAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
            _utilizableExitAssignmentContainerService = utilizableExitAssignmentContainerService;
            _unitRelationService = unitRelationService;
        }

        #region Inventory Interface

        /// <summary>
        /// The helper writes the transactions first, and the assignment is marked saved with the
        /// current local time only after it returns, so an exception from the helper leaves the
        /// flag untouched.
        /// </summary>
        public void AddInventoryTransactions(int id)
        {
            _inventoryOperationService.AddInventoryTransactions(id);

            // If no assignment has this id, entity is null and setting the flag on the next line
            // throws.
            var entity = _repository.GetSingle(f => f.Id == id);
            entity.IsInventorySaved = true;
            entity.InventorySaveDate = DateTime.Now;
            _repository.Edit(entity);
        }

        /// <summary>
        /// Mirrors AddInventoryTransactions: the flag is cleared and the save date set to null once
        /// the helper has removed the transactions.
        /// </summary>
        public void RemoveInventoryTransactions(int id)
        {
            _inventoryOperationService.RemoveInventoryTransactions(id);

            var entity = _repository.GetSingle(f => f.Id == id);
            entity.IsInventorySaved = false;
            entity.InventorySaveDate = null;
            _repository.Edit(entity);
        }

        public List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            return _inventoryOperationService.GetInventoryTransactions(id);
        }

        #endregion


        #region Accounting Interface

        /// <summary>
        /// Identifies this document type to accounting by the integer value of its
        /// AccountingArticleTypes member.
        /// </summary>
        public int AccountingArticleTypeId
        {
            get { return (int)AccountingArticleTypes.UtilizableExitAssignment; }
        }

        /// <summary>
        /// createNewAccountingBill and accountingBillId are passed through unchanged to the helper;
        /// the saved flag and date are set only after it returns.
        /// </summary>
        public void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            _accountingOperationService.SaveAccountingArticles(id, createNewAccountingBill, accountingBillId);

            var entity = _repository.GetSingle(f => f.Id == id);
            entity.IsAccountingSaved = true;
            entity.AccountingSaveDate = DateTime.Now;
            _repository.Edit(entity);
        }

        /// <summary>
        /// Clears the accounting flag and date after the helper has undone the articles, in the
        /// same order as the inventory methods.
        /// </summary>
        public void UnsaveAccountingArticles(int id)
        {
            _accountingOperationService.UnsaveAccountingArticles(id);

            var entity = _repository.GetSingle(f => f.Id == id);
            entity.IsAccountingSaved = false;
            entity.AccountingSaveDate = null;
            _repository.Edit(entity);
        }

        public IEnumerable<Article> GetAccountingArticles(int id)
        {
            return _accountingOperationService.GetAccountingArticles(id);
        }

        /// <summary>
        /// Removes containers with a single repository call keyed by assignment id, not through the
        /// container service used by UpdateContainers.
        /// </summary>
        public void DeleteContainers(int id)
        {
            _repository.DeleteContainers(id);
        }

        public int GetNewSerialNumber(int financialYearId)
        {
            return _repository.GetNewSerialNumber(financialYearId);
        }

        /// <summary>
        /// Syncs the stored containers with the given list by Id: stored ones missing from the list
        /// are deleted, entries with Id 0 are added and the rest are edited. Example: stored Ids
        /// {4, 5} and incoming Ids {5, 0} delete 4, edit 5 and add the new one.
        /// </summary>
        public void UpdateContainers(int id, List<UtilizableExitAssignmentContainer> containers)
        {
            var existingContainers = _utilizableExitAssignmentContainerService.GetMany(i => i.UtilizableExitAssignmentId == id);
            // New incoming entries carry Id 0, so they never match a stored Id and cannot keep a
            // stored container from deletion.
            var deletedContainers = existingContainers.Where(i => !(containers.Select(i2 => i2.Id)).Contains(i.Id));
            foreach (var deletedContainer in deletedContainers)
            {
                _utilizableExitAssignmentContainerService.Delete(deletedContainer);
            }

            foreach (var container in containers)
            {
                // Every incoming container is attached to this assignment before saving, whatever
                // assignment id it carried.
                container.UtilizableExitAssignmentId = id;
                if (container.Id == 0)
                    _utilizableExitAssignmentContainerService.Add(container);
                else
                    _utilizableExitAssignmentContainerService.Edit(container);
            }
        }

        /// <summary>
        /// Loads the containers with each item's primary and secondary unit, then copies onto each
        /// container the Relation of the first unit relation whose unit pair matches its item's.
        /// </summary>
        public IEnumerable<UtilizableExitAssignmentContainer> GetUtilizableExitAssignmentContainers(int utilizableExitAssignmenId)
        {
            var result = _utilizableExitAssignmentContainerService.GetMany(uea => uea.UtilizableExitAssignmentId == utilizableExitAssignmenId, "Item.PrimaryUnit", "Item.SecondaryUnit");
            // All unit relations are fetched once and matched in memory for every container.
            var unitRelations = _unitRelationService.GetAll();
            foreach (var uea in result)
            {
                // The pair must match in order. For an item with primary unit 3 and secondary unit
                // 7, only a relation with PrimaryUnitId 3 and SecondaryUnitId 7 matches, not one
                // with 7 and 3.
                var unitRelation = unitRelations.Where(ur => uea.Item.PrimaryUnitId == ur.PrimaryUnitId && uea.Item.SecondaryUnitId == ur.SecondaryUnitId)
                    .FirstOrDefault();
                // A container whose unit pair has no relation leaves unitRelation null, and its
                // UnitRelation is then left unset.
                if (unitRelation != null)
                    uea.UnitRelation = unitRelation.Relation;
            }

            return result;
        }

        #endregion


    }
}
