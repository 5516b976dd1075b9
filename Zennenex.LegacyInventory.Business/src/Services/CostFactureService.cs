/*
 * Handles cost factures: it passes inventory and accounting posting to two helper services and
 * records on the cost facture whether each posting is in place. The constructor builds both
 * helpers around the same repository that this service inherits. Each save or unsave method calls
 * its helper first. It then reloads the record by id, sets the matching flag and timestamp, and
 * writes the record back. If the helper throws, the flag stays unchanged. The get methods return
 * whatever the helpers return.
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

namespace Zennenex.LegacyInventory.Business.Services
{
    public class CostFactureService : GenericEntityService<CostFacture, ICostFactureRepository>, ICostFactureService
    {
        private IInventoryOperationService _inventoryOperationService;
        private IAccountingOperationService _accountingOperationService;

        public CostFactureService(ICostFactureRepository repository, IInventoryTransactionService inventoryTransactionService,
            IArticleService articleService, IAccountingBillService accountingBillService, IFinancialYearService financialYearService)
            : base(repository)
        {
            // The helpers are created here rather than injected, so both of them and this service
            // share one repository instance.
            _inventoryOperationService = new CostFactureInventoryOperationService(repository, inventoryTransactionService);
            _accountingOperationService = new CostFactureAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
        }

        #region InventoryOperationService methods

        public void AddInventoryTransactions(int id)
        {
            // The posting runs before the flag is set, so a record is marked saved only after
            // AddInventoryTransactions has returned without an exception.
            _inventoryOperationService.AddInventoryTransactions(id);
            var costFacture = _repository.GetSingle(f => f.Id == id);
            costFacture.IsInventorySaved = true;
            costFacture.InventorySaveDate = DateTime.Now;
            _repository.Edit(costFacture);
        }

        public void RemoveInventoryTransactions(int id)
        {
            _inventoryOperationService.RemoveInventoryTransactions(id);
            var costFacture = _repository.GetSingle(f => f.Id == id);
            costFacture.IsInventorySaved = false;
            // Clearing the date together with the flag keeps the pair consistent:
            // InventorySaveDate holds a value only while IsInventorySaved is true.
            costFacture.InventorySaveDate = null;
            _repository.Edit(costFacture);
        }

        public List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            return _inventoryOperationService.GetInventoryTransactions(id);
        }

        #endregion

        #region AccountingOperationService methods

        public int AccountingArticleTypeId
        {
            // Fixed article type id for this document type; ExitAssignmentService returns 2 for
            // its own type.
            get { return 7; }
        }

        /// <summary>
        /// createNewAccountingBill and accountingBillId go unchanged to the helper, which decides
        /// how to use them.
        /// </summary>
        public void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            _accountingOperationService.SaveAccountingArticles(id, createNewAccountingBill, accountingBillId);
            var costFacture = _repository.GetSingle(f => f.Id == id);
            costFacture.IsAccountingSaved = true;
            costFacture.AccountingSaveDate = DateTime.Now;
            _repository.Edit(costFacture);
        }

        public void UnsaveAccountingArticles(int id)
        {
            _accountingOperationService.UnsaveAccountingArticles(id);
            var costFacture = _repository.GetSingle(f => f.Id == id);
            costFacture.IsAccountingSaved = false;
            // As with the inventory flags, AccountingSaveDate is cleared so that it has a value
            // only while IsAccountingSaved is true.
            costFacture.AccountingSaveDate = null;
            _repository.Edit(costFacture);
        }

        public IEnumerable<Article> GetAccountingArticles(int id)
        {
            return _accountingOperationService.GetAccountingArticles(id);
        }

        #endregion

        #region Other operation methods

        /// <summary>
        /// Container deletion is left entirely to the repository.
        /// </summary>
        public void DeleteContainers(int id)
        {
            _repository.DeleteContainers(id);
        }

        #endregion
    }
}
