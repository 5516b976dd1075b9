/*
 * Takes entities reported by a branch (accounts, inventory transactions and regions) and saves
 * them centrally, keyed on the pair of branch id and the branch's own id (BranchEntityId). Each
 * public method first requires a branch configuration row and throws when there is none.
 * Configuration flags can turn the call into a success that writes nothing. Each method then
 * resolves referenced rows through the private GetBranch helpers, which match either on a central
 * Id or on the branch id plus branch-side id, and adds or edits the row. When a reference cannot
 * be resolved, the method returns a Failed result naming the data type and the branch-side id
 * instead of writing.
 */
using System;
using System.Linq;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.Accounting.Business.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using AutoMapper;
using Zennenex.POS.Model.Accounting;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Model.BaseInventory.DTO;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Model.Delivery.DTO;

using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService: IBranchDataUpdaterService
    {
        //Accounting
        public UpdatedEntityResult UpdateAccount(int branchId, AccountDto entity)
        {
            // Only whether a configuration exists matters for accounts; none of its flags are
            // read, unlike the inventory and region methods.
            if (_branchConfigurationService.GetSingle(b => b.BranchId == branchId) == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }

            // Ids below 200 use the same threshold as GetBranchAccount and are reported as
            // succeeded without any write. For example, entity.Id 150 returns Succeeded at once,
            // while 305 goes on to the upsert below.
            if (entity.Id < 200)
                return UpdatedEntityResult.Succeeded();

            Account parent = null;
            // parent stays null when the entity has no parent, and that case is accepted below. It
            // is also null when a given ParentId finds no row, and that case fails.
            if (entity.ParentId != null)
            {
                // The parent is looked up by its branch-side number, and the central parent.Id is
                // stored below. A parent id under 200 is a system account and is matched on the
                // central Id, as in GetBranchAccount.
                if (entity.ParentId.Value < 200)
                    parent = _accountService.GetSingle(a => a.Id == entity.ParentId.Value);
                else
                    parent = _accountService.GetSingle(a => a.BranchId == branchId & a.BranchEntityId == entity.ParentId);
            }
            // The existing row is found only by branch id plus branch-side id, so the same entity
            // sent twice edits one row and does not add a second.
            var account = _accountService.GetSingle(a => a.BranchId == branchId & a.BranchEntityId == entity.Id);
            // Because a missing parent fails the whole update, a child account reported before its
            // parent is not stored. The result carries the parent's branch-side id, not the
            // child's.
            if (parent == null && entity.ParentId != null)
            {
                // The id reported is the value the branch sent, such as 412, and not a central Id.
                return UpdatedEntityResult.Failed(UpdatedDataType.Accounts , entity.ParentId.Value);
            }
            if (account == null)
            {
                // On insert the branch-side id is kept in BranchEntityId, and the central Id is
                // left to the store. Later lookups by branch id plus branch-side id find this row.
                Account newAccount = new Account()
                {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    IsDefinedOnServer = false,
                    AccountTypeId = entity.AccountTypeId,
                    Number = entity.Code ,
                    Descriptions=entity.Descriptions,
                    Name = entity.Name,
                    ParentId = parent != null ? parent.Id : (int?)null
                };
                // The add happens after the parent check, so a failed parent lookup never leaves a
                // half-linked account.
                _accountService.Add(newAccount);
            }
            else
            {
                // On edit the loaded row is changed in place, so central-only fields not listed
                // here keep their stored values.
                account.IsDefinedOnServer = false ;
                account.AccountTypeId = entity.AccountTypeId;
                account.Number = entity.Code;
                account.Descriptions=entity.Descriptions;
                account.Name = entity.Name;
                // A branch that clears the parent sets ParentId back to null here. For example,
                // ParentId 120 links to the system account whose central Id is 120, and a null
                // ParentId detaches the account.
                account.ParentId = parent != null ? parent.Id : (int?)null;
                _accountService.Edit(account);
            }

            // Both the insert and the edit paths end here with the same Succeeded result.
            return UpdatedEntityResult.Succeeded();
        }

        
        /// <summary>
        /// Upserts an inventory transaction from a branch. Its inventory and item ids are first
        /// translated to central rows with GetBranchBaseInventory and GetBranchBaseItem.
        /// </summary>
        public UpdatedEntityResult UpdateInventoryTransaction(int branchId, InventoryTransactionDto entity)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            // When inventory is not controlled at the server, the transaction is acknowledged as
            // succeeded but nothing is stored.
            if (!config.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            // All three lookups run before any check, so the inventory and item queries run even
            // when one of them will fail.
            var transaction = _inventoryTransactionService.GetSingle(ii => ii.BranchId == branchId & ii.BranchEntityId == entity.Id);
            var inventory = GetBranchBaseInventory(config, entity.InventoryId);
            var item = GetBranchBaseItem(config, entity.ItemId);
            // The inventory is checked before the item. When both are missing, only the
            // Inventories failure with the inventory id is reported.
            if (inventory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Inventories, entity.InventoryId);
            }
            if (item == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.InventoryItems, entity.ItemId);
            }
            // As with accounts, the existing row is matched on branch id plus the transaction's
            // branch-side id.
            if (transaction == null)
            {
                // The mapped object keeps the DTO's ids for ItemId and InventoryId until they are
                // overwritten below with the resolved central Ids. Without that step the row would
                // point at branch-side numbers.
                var newItem = Mapper.Map<InventoryTransaction>(entity);
                newItem.BranchId = branchId;
                newItem.BranchEntityId = entity.Id;
                newItem.ItemId = item.Id;
                newItem.InventoryId = inventory.Id;

                // The second argument to Add is passed as false only here; the other Add calls in
                // these methods use the single-argument form.
                _inventoryTransactionService.Add(newItem , false);
            }
            else
            {
                // The edit does not load and change the stored row. It maps a new object from the
                // DTO and gives it the stored Id, so the Edit targets the existing row.
                var newItem = Mapper.Map<InventoryTransaction>(entity);
                // Copying the central Id is what makes this an update of the matched row. Without
                // it, the mapped object would carry whatever Id the mapping produced.
                newItem.Id = transaction.Id;
                newItem.BranchId = branchId;
                newItem.BranchEntityId = entity.Id;
                newItem.ItemId = item.Id;
                newItem.InventoryId = inventory.Id;
                _inventoryTransactionService.Edit(newItem);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Deletes the central copy of a branch transaction, found by branch id plus branch-side
        /// id. It keeps the same configuration checks as UpdateInventoryTransaction.
        /// </summary>
        public UpdatedEntityResult DeleteInventoryTransaction(int branchId, int transactionId)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            if (!config.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            var transaction = _inventoryTransactionService.GetSingle(ii => ii.BranchId == branchId & ii.BranchEntityId == transactionId);
            // A transaction that is not found is not an error, so repeating a delete still returns
            // Succeeded.
            if (transaction != null)
            {
                _inventoryTransactionService.Delete(transaction);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Resolves a branch's inventory id to a central inventory. A null id yields null, which
        /// the caller reports as a failed dependency.
        /// </summary>
        private Model.BaseInventory.EntityModels.Inventory GetBranchBaseInventory(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (entityId == null)
                return null;
            // When inventory is defined on the server, the branch already holds central Ids and
            // the id is matched directly. Otherwise it is matched as a branch-side id within this
            // branch.
            if (branchConfig.IsInventoryDefinedOnServer)
            {
                return _baseInventoryService.GetSingle(i => i.Id == entityId);
            }
            else
            {
                return _baseInventoryService.GetSingle(i => i.BranchId == branchConfig.BranchId & i.BranchEntityId == entityId);
            }
        }
        /// <summary>
        /// Same resolution rule as GetBranchBaseInventory, applied to inventory items and driven by
        /// the same IsInventoryDefinedOnServer flag.
        /// </summary>
        private InventoryItem GetBranchBaseItem(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (entityId == null)
                return null;
            if (branchConfig.IsInventoryDefinedOnServer)
            {
                return _baseItemService.GetSingle(i => i.Id == entityId);
            }
            else
            {
                return _baseItemService.GetSingle(i => i.BranchId == branchConfig.BranchId & i.BranchEntityId == entityId);
            }
        }
        #region [BranchService]
        /// <summary>
        /// All of these services are assigned once in the constructor and never reassigned, since
        /// every field is readonly.
        /// </summary>
        private readonly IControlCenterBranchConfigurationService _branchConfigurationService;
        private readonly IWareService _wareService;
        private readonly IWareCategoryService _wareCategoryService;
        private readonly IDescriptionService _descriptionService;
        private readonly IGiveFoodPlaceService _giveFoodPlaceService;
        private readonly IMenuService _menuService;
        /// <summary>
        /// Both the LegacyInventory and BaseInventory namespaces are imported and each has an
        /// IInventoryService, so these two fields need namespace-qualified types to tell them
        /// apart.
        /// </summary>
        private readonly LegacyInventory.Business.Shared.IInventoryService _legacyInventoryService;
        private readonly BaseInventory.Business.Shared.IInventoryService _baseInventoryService;
        private readonly IItemCategoryService _legacyItemCategoryService;
        private readonly IInventoryItemCategoryService _baseItemCategoryService;

        private readonly IItemService _legacyItemService;
        private readonly IInventoryItemService _baseItemService;
        private readonly IUnitService _unitService;
        private readonly IUnitRelationService _unitRelationService;
        private readonly IAccountService _accountService;
        private readonly IUserService _userService;
        private readonly IUserGroupService _userGroupService;
        private readonly IMemberService _memberService;
        private readonly IMemberKindService _memberKindService;
        private readonly IMemberIntroductionMethodService _memberIntroductionMethodService;
        private readonly IRegionService _regionService;
        private readonly IDriverCategoryService _driverCategoryService;
        private readonly IDriverService _driverService;
        private readonly IBankPosService _bankPosService;
        private readonly ICompanyCardService _companyCardService;
        private readonly IFactureService _factureService;
        private readonly IFactureContainerService _factureContainerService;
        private readonly IFactureContainerDescriptionService _factureContainerDescriptionService;
        private readonly ICostFactureService _costFactureService;
        private readonly ICostFactureContainerItemService _costFactureContainerItemService;
        private readonly ICostFactureContainerWareService _costFactureContainerWareService;
        private readonly IExitAssignmentService _exitAssignmentService;
        private readonly IExitAssignmentContainerService _exitAssignmentContainerService;
        private readonly IPurchaseFactureService _purchaseFactureService;
        private readonly IPurchaseFactureContainerService _purchaseFactureContainerService;
        private readonly IReturnPurchaseFactureService _returnPurchaseFactureService;
        private readonly IReturnPurchaseFactureContainerService _returnPurchaseFactureContainerService;
        private readonly IUtilizableExitAssignmentService _utilizableExitAssignmentService;
        private readonly IUtilizableExitAssignmentContainerService _utilizableExitAssignmentContainerService;
        private readonly IInventoryTransactionService _inventoryTransactionService;
        private readonly IWareReceiptService _wareReceiptService;
        private readonly IWareTransactionService _wareTransactionService;
        private readonly IFacturePreviousVersionService _facturePreviousVersionService;
        private readonly IFactureContainerPreviousVersionService _factureContainerPreviousVersionService;
        private readonly IControlCenterCentralUserService _centralUserService;
        private readonly IDiscountGroupService _discountGroupService;
        private readonly IOnlineOrderService _onlineOrderService;
        private readonly IOnlineOrderDetailService _onlineOrderDetailService;
        private readonly IOnlineOrderDetailDescriptionService _onlineOrderDetailDescriptionService;
        private readonly IMenuContainerService _menuContainerService;
        /// <summary>
        /// Receives every service through constructor parameters and only stores them. There are no
        /// null checks, so a null argument surfaces only when a method uses that field.
        /// </summary>
        public BranchDataUpdaterService(
            IControlCenterBranchConfigurationService branchConfigurationService,
            IWareService wareService,
            IWareCategoryService wareCategoryService,
            IDescriptionService descriptionService,
            IGiveFoodPlaceService giveFoodPlaceService,
            IMenuService menuService,
            LegacyInventory.Business.Shared.IInventoryService legacyInventoryService,
            BaseInventory.Business.Shared.IInventoryService baseInventoryService,
            IItemCategoryService legacyItemCategoryService,
            IInventoryItemCategoryService baseItemCategoryService,
            IItemService legacyItemService,
            IInventoryItemService baseItemService,
            IUnitService unitService,
            IUnitRelationService unitRelationService,
            IAccountService accountService,
            IUserService userService,
            IUserGroupService userGroupService,
            IMemberService memberService,
            IMemberKindService memberKindService,
            IMemberIntroductionMethodService memberIntroductionMethodService,
            IRegionService regionService,
            IDriverCategoryService driverCategoryService,
            IDriverService driverService,
            IBankPosService bankPosService,
            ICompanyCardService companyCardService,
            IFactureService factureService,
            IFactureContainerService factureContainerService,
           IFactureContainerDescriptionService factureContainerDescriptionService,
            ICostFactureService costFactureService,
            ICostFactureContainerItemService costFactureContainerItemService,
            ICostFactureContainerWareService costFactureContainerWareService,
            IExitAssignmentService exitAssignmentService,
            IExitAssignmentContainerService exitAssignmentContainerService,
            IPurchaseFactureService purchaseFactureService,
            IPurchaseFactureContainerService purchaseFactureContainerService,
             IReturnPurchaseFactureService returnPurchaseFactureService,
            IReturnPurchaseFactureContainerService returnPurchaseFactureContainerService,
            IUtilizableExitAssignmentService utilizableExitAssignmentService,
            IUtilizableExitAssignmentContainerService utilizableExitAssignmentContainerService,
            IInventoryTransactionService inventoryTransactionService,
            IWareReceiptService wareReceiptService,
            IWareTransactionService wareTransactionService,
            IFacturePreviousVersionService facturePreviousVersionService,
            IFactureContainerPreviousVersionService factureContainerPreviousVersionService,
            IControlCenterCentralUserService centralUserService,
            IDiscountGroupService discountGroupService,
            IOnlineOrderService onlineOrderService,
            IOnlineOrderDetailService onlineOrderDetailService,
            IOnlineOrderDetailDescriptionService onlineOrderDetailDescriptionService,
            IMenuContainerService menuContainerService
            )
        {
            _branchConfigurationService = branchConfigurationService;
            _wareService = wareService;
            _wareCategoryService = wareCategoryService;
            _descriptionService = descriptionService;
            _giveFoodPlaceService = giveFoodPlaceService;
            _menuService = menuService;
            _legacyInventoryService = legacyInventoryService;
            _baseInventoryService = baseInventoryService;
            _legacyItemCategoryService = legacyItemCategoryService;
            _baseItemCategoryService = baseItemCategoryService;
            _legacyItemService = legacyItemService;
            _baseItemService = baseItemService;
            _unitService = unitService;
            _unitRelationService = unitRelationService;
            _accountService = accountService;
            _userService = userService;
            _userGroupService = userGroupService;
            _memberService = memberService;
            _memberKindService = memberKindService;
            _memberIntroductionMethodService = memberIntroductionMethodService;
            _regionService = regionService;
            _driverCategoryService = driverCategoryService;
            _driverService = driverService;
            _bankPosService = bankPosService;
            _companyCardService = companyCardService;
            _factureService = factureService;
            _factureContainerService = factureContainerService;
            _factureContainerDescriptionService = factureContainerDescriptionService;
            _costFactureService = costFactureService;
            _costFactureContainerItemService = costFactureContainerItemService;
            _costFactureContainerWareService = costFactureContainerWareService;
            _exitAssignmentService = exitAssignmentService;
            _exitAssignmentContainerService = exitAssignmentContainerService;
            _purchaseFactureService = purchaseFactureService;
            _purchaseFactureContainerService = purchaseFactureContainerService;
            _returnPurchaseFactureService = returnPurchaseFactureService;
            _returnPurchaseFactureContainerService = returnPurchaseFactureContainerService;
            _utilizableExitAssignmentService = utilizableExitAssignmentService;
            _utilizableExitAssignmentContainerService = utilizableExitAssignmentContainerService;
            _inventoryTransactionService = inventoryTransactionService;
            _wareReceiptService = wareReceiptService;
            _wareTransactionService = wareTransactionService;
            _facturePreviousVersionService = facturePreviousVersionService;
            _factureContainerPreviousVersionService = factureContainerPreviousVersionService;
            _centralUserService = centralUserService;
            _discountGroupService = discountGroupService;
            _onlineOrderService = onlineOrderService;
            _onlineOrderDetailService = onlineOrderDetailService;
            _onlineOrderDetailDescriptionService = onlineOrderDetailDescriptionService;

            _menuContainerService = menuContainerService;
            
        }

        /// <summary>
        /// Resolves a branch's user id to a central user. An explicit mapping from branch user to
        /// central user takes precedence over a match on branch id plus branch-side id.
        /// </summary>
        private User GetBranchUser(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (entityId == null)
                return null;
            // The mapping row is keyed on BranchUserId, and its CentralUserId points at the
            // central user to return.
            var centralUser = _centralUserService.GetSingle(cu => cu.BranchId == branchConfig.BranchId & cu.BranchUserId == entityId);
            // With no mapping, the user is expected to have been reported by this branch and
            // stored with its branch-side id.
            if (centralUser == null)
            {
                return _userService.GetSingle(u => u.BranchId == branchConfig.BranchId & u.BranchEntityId == entityId.Value);
            }
            else
            {
                return _userService.GetSingle(u => u.Id == centralUser.CentralUserId);
            }
        }

        /// <summary>
        /// Resolves a branch's account id to a central account. It uses the same 200 threshold that
        /// UpdateAccount applies to parent ids.
        /// </summary>
        private Account GetBranchAccount(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (entityId == null)
                return null;
            // if Id < 200 of System account
            if (entityId.Value < 200)
            {
                // Ids below 200 are matched on the central Id itself, so every branch resolves,
                // for example, id 120 to the same central account.
                return _accountService.GetSingle(a => a.Id == entityId.Value);
            }
            else
            {
                // Ids of 200 and above are only unique within one branch, so the branch id must be
                // part of the match.
                return _accountService.GetSingle(a => a.BranchId == branchConfig.BranchId & a.BranchEntityId == entityId.Value);
            }
        }

        #endregion

        #region [Delivery]
        /// <summary>
        /// insert an edited or added region received from the Branch
        /// </summary>
        public UpdatedEntityResult UpdateRegion(int branchId, RegionDto entity)
        {
            // A missing configuration throws, the same as in the other update methods, rather than
            // returning a Failed result.
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (config == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            // When regions are defined on the server, a region sent by the branch is acknowledged
            // as succeeded but not stored.
            if (config.IsRegionsDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            // The existing region is matched on branch id plus the region's branch-side id.
            var entityInDb = _regionService.GetSingle(a => a.BranchId == branchId & a.BranchEntityId == entity.Id);
            if (entityInDb == null)
            {
                // New rows are flagged IsDefinedOnServer = false and keep the branch-side id in
                // BranchEntityId.
                Region newEntity = Mapper.Map<Region>(entity);
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.IsDefinedOnServer = false;
                _regionService.Add(newEntity);
            }
            else
            {
                Region newEntity = Mapper.Map<Region>(entity);
                // As with inventory transactions, the edit sends a newly mapped object that
                // carries the stored central Id, not a modified copy of the loaded row.
                newEntity.Id = entityInDb.Id;
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.IsDefinedOnServer = false;
                _regionService.Edit(newEntity);
            }
            // Both the insert and edit paths return the same Succeeded result. This method has no
            // dependency lookups, so it has no Failed outcome.
            return UpdatedEntityResult.Succeeded();
        }

        #endregion
    }
}
