/*
 * Exposes Item records for the base availability flow only through inventory transaction and
 * accounting article operations, and blocks the generic add, edit and delete. The constructor
 * builds two helpers around the same repository: one gets the inventory transaction service, the
 * other gets the article, bill and financial year services. Each operation method forwards its id
 * to the matching helper. The class keeps no state beyond those two helpers.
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
    public class ItemBaseAvailablityService : GenericEntityService<Item, IItemBaseAvailablityRepository>, IItemBaseAvailablityService
    {
        /// <summary>
        /// These helpers are built in the constructor rather than injected, so callers cannot
        /// replace them. Both share the repository that is also handed to the base class.
        /// </summary>
        IInventoryOperationService _inventoryOperationService;
        IAccountingOperationService _accountingOperationService;

        public ItemBaseAvailablityService(IItemBaseAvailablityRepository repository, IInventoryTransactionService inventoryTransactionService,
            IArticleService articleService, IAccountingBillService accountingBillService, IFinancialYearService financialYearService)
            : base(repository)
        {
            _inventoryOperationService = new ItemBaseAvailablityInventoryOperationService(repository, inventoryTransactionService);
            _accountingOperationService = new ItemBaseAvailablityAccountingOperationService(repository, articleService, accountingBillService, financialYearService);
        }

        /// <summary>
        /// Add, Edit and Delete all throw InvalidOperationException, so Item records cannot be
        /// written through this class.
        /// </summary>
        public override Item Add(Item entity)
        {
            throw new InvalidOperationException("You can't add the item using this class.");
        }
        public override Item Edit(Item entity)
        {
            throw new InvalidOperationException("You can't edit the item using this class.");
        }
        public override bool Delete(Item entity)
        {
            throw new InvalidOperationException("You can't delete the item using this class.");
        }

        #region InventoryTransactions
        public void AddInventoryTransactions(int id)
        {
            _inventoryOperationService.AddInventoryTransactions(id);
        }
        public void RemoveInventoryTransactions(int id)
        {
            _inventoryOperationService.RemoveInventoryTransactions(id);
        }
        public List<InventoryTransaction> GetInventoryTransactions(int id)
        {
            return _inventoryOperationService.GetInventoryTransactions(id);
        }
        #endregion
        #region AccountingArticles
        /// <summary>
        /// A fixed article type for this flow: the BaseAvailablity member of
        /// AccountingArticleTypes, cast to int.
        /// </summary>
        public int AccountingArticleTypeId
        {
            get { return (int)AccountingArticleTypes.BaseAvailablity; }
        }
        /// <summary>
        /// Forwards all three arguments unchanged. The accounting helper decides whether to create
        /// a new bill or use accountingBillId.
        /// </summary>
        public void SaveAccountingArticles(int id, bool createNewAccountingBill, int accountingBillId)
        {
            _accountingOperationService.SaveAccountingArticles(id, createNewAccountingBill, accountingBillId);
        }
        public void UnsaveAccountingArticles(int id)
        {
            _accountingOperationService.UnsaveAccountingArticles(id);
        }
        public IEnumerable<Article> GetAccountingArticles(int id)
        {
            return _accountingOperationService.GetAccountingArticles(id);
        }
        #endregion
    }
}
