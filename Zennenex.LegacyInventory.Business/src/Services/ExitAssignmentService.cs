/*
 * Handles exit assignments, following the same posting pattern as the cost facture service. Two
 * helpers built around the shared repository do the inventory and accounting posting, and each
 * save or unsave then sets the matching flag and date on the reloaded record. Injected container
 * and unit relation services cover the container list. UpdateContainers brings the stored
 * containers in line with a supplied list. GetExitAssignmentContainers adds to each container the
 * conversion factor for its item's unit pair. Serial numbers come from the repository for each
 * financial year.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Services.AccountingOperations;
using Zennenex.LegacyInventory.Business.Services.InventoryOperations;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared.AccountingOperations;
using Zennenex.LegacyInventory.Business.Shared.InventoryOperations;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    public class ExitAssignmentService : GenericEntityService<ExitAssignment, IExitAssignmentRepository>, IExitAssignmentService
    {
        private IInventoryOperationService _inventoryOperationService;
        private IAccountingOperationService _accountingOperationService;
        private IExitAssignmentContainerService _exitAssignmentContainerService;
        private IUnitRelationService _unitRelationService;

        public ExitAssignmentService(IExitAssignmentRepository repository, IInventoryTransactionService inventoryTransactionService,
            IArticleService articleService, IAccountingBillService accountingBillService, IFinancialYearService financialYearService,
            IExitAssignmentContainerService exitAssignmentContainerService, IUnitRelationService unitRelationService)
            : base(repository)
        {
            // Both helpers get the same repository instance that this service inherits.
            _inventoryOperationService = new ExitAssignmentInventoryOperationService(repository, inventoryTransactionService);
            _accountingOperationService = new ExitAssignmentAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
            _exitAssignmentContainerService = exitAssignmentContainerService;
            _unitRelationService = unitRelationService;
        }

        #region InventoryOperationService methods

        public void AddInventoryTransactions(int id)
        {
            // The flag is set only after the posting returns, so a failed posting leaves
            // IsInventorySaved unchanged.
            _inventoryOperationService.AddInventoryTransactions(id);
            var exitAssignment = _repository.GetSingle(f => f.Id == id);
            exitAssignment.IsInventorySaved = true;
            exitAssignment.InventorySaveDate = DateTime.Now;
            _repository.Edit(exitAssignment);
        }

        public void RemoveInventoryTransactions(int id)
        {
            _inventoryOperationService.RemoveInventoryTransactions(id);
            var exitAssignment = _repository.GetSingle(f => f.Id == id);
            exitAssignment.IsInventorySaved = false;
            // Clearing the date keeps InventorySaveDate empty whenever IsInventorySaved is false.
            exitAssignment.InventorySaveDate = null;
            _repository.Edit(exitAssignment);
        }

        public List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            return _inventoryOperationService.GetInventoryTransactions(id);
        }

        #endregion

        #region AccountingOperationService methods

        public int AccountingArticleTypeId
        {
            // Fixed article type id for exit assignments, compared with 7 in CostFactureService.
            get { return 2; }
        }

        public void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            // The bill choice goes to the helper; this method only records that the save happened
            // and when.
            _accountingOperationService.SaveAccountingArticles(id, createNewAccountingBill, accountingBillId);
            var exitAssignment = _repository.GetSingle(f => f.Id == id);
            exitAssignment.IsAccountingSaved = true;
            exitAssignment.AccountingSaveDate = DateTime.Now;
            _repository.Edit(exitAssignment);
        }

        public void UnsaveAccountingArticles(int id)
        {
            _accountingOperationService.UnsaveAccountingArticles(id);
            var exitAssignment = _repository.GetSingle(f => f.Id == id);
            exitAssignment.IsAccountingSaved = false;
            exitAssignment.AccountingSaveDate = null;
            _repository.Edit(exitAssignment);
        }

        public IEnumerable<Article> GetAccountingArticles(int id)
        {
            return _accountingOperationService.GetAccountingArticles(id);
        }

        #endregion

        #region Other operation methods

        public void DeleteContainers(int id)
        {
            _repository.DeleteContainers(id);
        }

        public int GetNewSerialNumber(int financialYearId)
        {
            // Numbering for each financial year is decided entirely by the repository.
            return _repository.GetNewSerialNumber(financialYearId);
        }

        public void UpdateContainers(int id, List<ExitAssignmentContainer> containers)
        {
            var records = _exitAssignmentContainerService.GetMany(i => i.ExitAssignmentId == id);
            // A stored container is deleted when its Id is not among the supplied Ids. Example:
            // stored ids {5,6} and supplied ids {6,0} mean 5 is deleted, 6 is edited and the
            // container with Id 0 is added.
            var deletedRecords = records.Where(i => !containers.Select(i2 => i2.Id).Contains(i.Id));

            foreach (var deletedRecord in deletedRecords)
            {
                _exitAssignmentContainerService.Delete(deletedRecord);
            }

            foreach (var container in containers)
            {
                // The foreign key is set on every supplied container, so callers need not set
                // ExitAssignmentId.
                container.ExitAssignmentId = id;

                // An Id of 0 marks a container that has not been stored yet.
                if (container.Id == 0)
                    _exitAssignmentContainerService.Add(container);
                else
                    _exitAssignmentContainerService.Edit(container);
            }
        }

        public IEnumerable<ExitAssignmentContainer> GetExitAssignmentContainers(int exitAssignmentId)
        {
            // The item's units are included so that the loop can read PrimaryUnitId and
            // SecondaryUnitId.
            var exitAssignmentContainers = _exitAssignmentContainerService.GetMany(pfc => pfc.ExitAssignmentId == exitAssignmentId, new string[] { "Item.PrimaryUnit", "Item.SecondaryUnit" });
            // All unit relations are loaded once and matched in memory for each container, not
            // queried per container.
            var unitRelations = _unitRelationService.GetAll();

            foreach (var exitAssignmentContainer in exitAssignmentContainers)
            {
                // If no relation matches the item's unit pair, unitRelation is null and the
                // container's UnitRelation is left unset.
                var unitRelation = unitRelations.Where(ur => exitAssignmentContainer.Item.PrimaryUnitId == ur.PrimaryUnitId && exitAssignmentContainer.Item.SecondaryUnitId == ur.SecondaryUnitId)
                        .FirstOrDefault();
                if (unitRelation != null)
                    exitAssignmentContainer.UnitRelation = unitRelation.Relation;
            }
            // The returned containers are the same objects that were just given their UnitRelation
            // values.
            return exitAssignmentContainers;
        }

        #endregion
    }
}
