/*
 * Synchronizes inventory documents sent by a branch (cost factures, utilizable exit assignments,
 * purchase factures, ware receipts and ware transactions) into the server's copy, keyed by branch
 * id plus the branch-side entity id. Each update method first reads the branch configuration and,
 * when inventory is not controlled at the server, just reports success. Otherwise it translates
 * the branch-side references (user, account, item, inventory, ware, menu, facture, receipt) to
 * server rows through the GetBranch helpers. A server row that already exists is edited with the
 * mapped branch data, otherwise a new row is added. A reference that can't be translated ends the
 * call with a Failed result naming the data type and the branch-side id.
 */
using System;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        #region Implementation of IBranchDataUpdaterService

        /// <summary>
        /// Upserts a cost facture and then rebuilds its item and ware containers. The cost account
        /// is optional: a null CostAccountId on the DTO is stored as null, while a non-null id that
        /// resolves to nothing fails. For example, CostAccountId 5 with no matching server account
        /// returns Failed(CostAccount, 5) before anything is written.
        /// </summary>
        public UpdatedEntityResult UpdateCostFacture(int branchId, CostFactureDto entity)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            // Without a configuration no id can be translated, so this throws instead of returning
            // a Failed result.
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            // When the branch keeps inventory itself, the document is acknowledged as succeeded
            // and nothing is stored on the server.
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            // The server copy is found by the pair of branch id and branch-side id. For example,
            // branch 3 sending facture 17 matches the row with BranchId 3 and BranchEntityId 17.
            var serverEntity = _costFactureService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.Id);
            CostFacture costFacture = null;

            var financialYearId = GetBranchFinancialYearId(branchConfig, entity.FinancialYearId);
            var ownerUser = GetBranchUser(branchConfig, entity.OwnerUserId);
            var costAccount = GetBranchAccount(branchConfig, entity.CostAccountId);

            // User and account are checked before any write, so a failure here leaves the server
            // data untouched.
            if (ownerUser == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.OwnerUser, entity.OwnerUserId);

            if (costAccount == null && entity.CostAccountId != null)
                return UpdatedEntityResult.Failed(UpdatedDataType.CostAccount, entity.CostAccountId.Value);

            if (serverEntity == null)
            {
                CostFacture newEntity = AutoMapper.Mapper.Map<CostFacture>(entity);
                // The mapped children still carry branch-side ids. They are dropped here and
                // created again below with translated ids, once the header's server Id is known.
                newEntity.CostFactureContainerItems.Clear();
                newEntity.CostFactureContainerWares.Clear();
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.FinancialYearId = financialYearId;
                newEntity.OwnerUserId = ownerUser.Id;
                // A DTO without a cost account gives null; otherwise the resolved server account's
                // Id is stored.
                newEntity.CostAccountId = costAccount == null ? null : (int?)costAccount.Id;
                _costFactureService.Add(newEntity);
                costFacture = newEntity;
            }
            else
            {
                var editedEntity = AutoMapper.Mapper.Map<CostFacture>(entity);
                editedEntity.CostFactureContainerItems.Clear();
                editedEntity.CostFactureContainerWares.Clear();
                // Copying the server Id makes Edit target the existing row rather than a row
                // numbered by the branch's own ids.
                editedEntity.Id = serverEntity.Id;
                editedEntity.BranchId = branchId;
                editedEntity.BranchEntityId = entity.Id;
                editedEntity.FinancialYearId = financialYearId;
                editedEntity.OwnerUserId = ownerUser.Id;
                editedEntity.CostAccountId = costAccount == null ? null : (int?)costAccount.Id;
                _costFactureService.Edit(editedEntity);
                costFacture = editedEntity;
            }
            // Existing containers are removed and the whole set from the DTO is added again. A
            // container deleted on the branch therefore disappears here too, and an empty DTO
            // collection leaves the facture with no containers.
            _costFactureService.DeleteContainers(costFacture.Id);
            // Each container is linked to the saved header's server Id and keeps its own
            // branch-side id in BranchEntityId. Its item and inventory are translated the same way
            // as header references.
            foreach (var containerItem in entity.CostFactureContainerItems)
            {
                var item = GetBranchLegacyItem(branchConfig, containerItem.ItemId);
                var inventory = GetBranchLegacyInventory(branchConfig, containerItem.InventoryId);

                if (item == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.ItemLegacy, containerItem.ItemId);

                if (inventory == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.InventoryLegacy, containerItem.InventoryId);

                var newContainerItem = AutoMapper.Mapper.Map<CostFactureContainerItem>(containerItem);
                newContainerItem.BranchId = branchId;
                newContainerItem.BranchEntityId = containerItem.Id;
                newContainerItem.CostFactureId = costFacture.Id;
                newContainerItem.ItemId = item.Id;
                newContainerItem.InventoryId = inventory.Id;
                _costFactureContainerItemService.Add(newContainerItem);
            }

            // Ware containers need both a ware and a menu. If either one is missing, the call ends
            // with Failed and the branch-side id of the missing reference.
            foreach (var containerWare in entity.CostFactureContainerWares)
            {
                var ware = GetBranchWare(branchConfig, containerWare.WareId);
                var menu = GetBranchMenu(branchConfig, containerWare.MenuId);
                var newContainerWare = AutoMapper.Mapper.Map<CostFactureContainerWare>(containerWare);

                if (ware == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.WareLegacy, containerWare.WareId);

                if (menu == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.Menu, containerWare.MenuId);

                newContainerWare.BranchId = branchId;
                newContainerWare.BranchEntityId = containerWare.Id;
                newContainerWare.CostFactureId = costFacture.Id;
                newContainerWare.WareId = ware.Id;
                newContainerWare.MenuId = menu.Id;
                _costFactureContainerWareService.Add(newContainerWare);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts a utilizable exit assignment and rebuilds its item containers. Unlike the cost
        /// facture, the cost account here is required: an id that resolves to no server account
        /// fails with CostAccount and nothing is written.
        /// </summary>
        public UpdatedEntityResult UpdateUtilizableExitAssignment(int branchId, UtilizableExitAssignmentDto entity)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var serverEntity = _utilizableExitAssignmentService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.Id);
            UtilizableExitAssignment utilizableExitAssignment = null;

            var financialYearId = GetBranchFinancialYearId(branchConfig, entity.FinancialYearId);
            var ownerUser = GetBranchUser(branchConfig, entity.OwnerUserId);
            var costAccount = GetBranchAccount(branchConfig, entity.CostAccountId);

            if (ownerUser == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.OwnerUser, entity.OwnerUserId);

            if (costAccount == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.CostAccount, entity.CostAccountId);

            if (serverEntity == null)
            {
                UtilizableExitAssignment newEntity = AutoMapper.Mapper.Map<UtilizableExitAssignment>(entity);
                newEntity.UtilizableExitAssignmentContainers.Clear();
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.FinancialYearId = financialYearId;
                newEntity.OwnerUserId = ownerUser.Id;
                // The account was checked for null above, so its Id can be read without a guard
                // here.
                newEntity.CostAccountId = costAccount.Id;
                _utilizableExitAssignmentService.Add(newEntity);
                utilizableExitAssignment = newEntity;
            }
            else
            {
                var editedEntity = AutoMapper.Mapper.Map<UtilizableExitAssignment>(entity);
                editedEntity.UtilizableExitAssignmentContainers.Clear();
                editedEntity.Id = serverEntity.Id;
                editedEntity.BranchId = branchId;
                editedEntity.BranchEntityId = entity.Id;
                editedEntity.FinancialYearId = financialYearId;
                editedEntity.OwnerUserId = ownerUser.Id;
                editedEntity.CostAccountId = costAccount.Id;
                _utilizableExitAssignmentService.Edit(editedEntity);
                utilizableExitAssignment = editedEntity;
            }
            // As with cost factures, the old containers are deleted first, and then every
            // container from the DTO is added under the assignment's server Id.
            _utilizableExitAssignmentService.DeleteContainers(utilizableExitAssignment.Id);
            foreach (var containerItem in entity.UtilizableExitAssignmentContainers)
            {
                // These containers carry only an item reference, so the item is the only lookup
                // that can make a container fail.
                var item = GetBranchLegacyItem(branchConfig, containerItem.ItemId);
                var newContainerItem = AutoMapper.Mapper.Map<UtilizableExitAssignmentContainer>(containerItem);

                if (item == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.ItemLegacy, containerItem.ItemId);

                newContainerItem.BranchId = branchId;
                newContainerItem.BranchEntityId = containerItem.Id;
                newContainerItem.UtilizableExitAssignmentId = utilizableExitAssignment.Id;
                newContainerItem.ItemId = item.Id;
                _utilizableExitAssignmentContainerService.Add(newContainerItem);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts a purchase facture and rebuilds its containers, each of which needs a translated
        /// item and inventory. The seller account goes through the same account lookup as cost
        /// accounts and must resolve, or the call fails before any write.
        /// </summary>
        public UpdatedEntityResult UpdatePurchaseFacture(int branchId, PurchaseFactureDto entity)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var serverEntity = _purchaseFactureService.GetSingle(f => f.BranchId == branchId && f.BranchEntityId == entity.Id);
            PurchaseFacture purchaseFacture = null;

            var financialYearId = GetBranchFinancialYearId(branchConfig, entity.FinancialYearId);
            var ownerUser = GetBranchUser(branchConfig, entity.OwnerUserId);
            var sellerAccount = GetBranchAccount(branchConfig, entity.SellerAccountId);

            if (ownerUser == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.OwnerUser, entity.OwnerUserId);

            if (sellerAccount == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.CostAccount, entity.SellerAccountId);

            if (serverEntity == null)
            {
                PurchaseFacture newEntity = AutoMapper.Mapper.Map<PurchaseFacture>(entity);
                newEntity.PurchaseFactureContainers.Clear();
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.FinancialYearId = financialYearId;
                newEntity.OwnerUserId = ownerUser.Id;
                newEntity.SellerAccountId = sellerAccount.Id;
                _purchaseFactureService.Add(newEntity);
                purchaseFacture = newEntity;
            }
            else
            {
                var editedEntity = AutoMapper.Mapper.Map<PurchaseFacture>(entity);
                editedEntity.PurchaseFactureContainers.Clear();
                editedEntity.Id = serverEntity.Id;
                editedEntity.BranchId = branchId;
                editedEntity.BranchEntityId = entity.Id;
                editedEntity.FinancialYearId = financialYearId;
                editedEntity.OwnerUserId = ownerUser.Id;
                editedEntity.SellerAccountId = sellerAccount.Id;
                _purchaseFactureService.Edit(editedEntity);
                purchaseFacture = editedEntity;
            }
            // The container set is replaced as a whole, so the server ends up with exactly the
            // containers in the DTO, linked to the facture's server Id.
            _purchaseFactureService.DeleteContainers(purchaseFacture.Id);
            foreach (var containerItem in entity.PurchaseFactureContainers)
            {
                var item = GetBranchLegacyItem(branchConfig, containerItem.ItemId);
                var inventory = GetBranchLegacyInventory(branchConfig, containerItem.InventoryId);
                var newContainerItem = AutoMapper.Mapper.Map<PurchaseFactureContainer>(containerItem);

                if (item == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.ItemLegacy, containerItem.ItemId);

                if (inventory == null)
                    return UpdatedEntityResult.Failed(UpdatedDataType.InventoryLegacy, containerItem.InventoryId);

                newContainerItem.BranchId = branchId;
                newContainerItem.BranchEntityId = containerItem.Id;
                newContainerItem.PurchaseFactureId = purchaseFacture.Id;
                newContainerItem.ItemId = item.Id;
                newContainerItem.InventoryId = inventory.Id;
                _purchaseFactureContainerService.Add(newContainerItem);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts a ware receipt together with its containers in a single store call, unlike the
        /// facture methods, which save the header and its children separately. Ware ids inside the
        /// mapped containers are rewritten to server ids before the save. A ware that can't be
        /// resolved therefore returns Failed with nothing stored.
        /// </summary>
        public UpdatedEntityResult UpdateWareReceipt(int branchId, WareReceiptDto entity)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var serverEntity = _wareReceiptService.GetSingle(wr => wr.BranchId == branchId && wr.BranchEntityId == entity.Id);
            
            // The user is the only header reference translated here. A failure is reported as
            // OwnerUser with the DTO's UserId.
            var user = GetBranchUser(branchConfig, entity.UserId);
            
            if (user == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.OwnerUser, entity.UserId);

            if (serverEntity == null)
            {
                WareReceipt newEntity = AutoMapper.Mapper.Map<WareReceipt>(entity);
                // Resetting Id lets the store assign a new key rather than reusing the branch's
                // id.
                newEntity.Id = 0;
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.UserId = user.Id;

                foreach (var container in newEntity.WareReceiptContainers)
                {
                    var ware = GetBranchWare(branchConfig, container.WareId);
                    if (ware == null)
                        return UpdatedEntityResult.Failed(UpdatedDataType.WareLegacy, container.WareId);
                    // The container object is updated in place, so it holds the server ware id
                    // when the header is saved with it.
                    container.WareId = ware.Id;
                }

                _wareReceiptService.Add(newEntity);
            }
            else
            {
                var editedEntity = AutoMapper.Mapper.Map<WareReceipt>(entity);
                editedEntity.Id = serverEntity.Id;
                editedEntity.BranchId = branchId;
                editedEntity.BranchEntityId = entity.Id;
                editedEntity.UserId = user.Id;

                foreach (var container in editedEntity.WareReceiptContainers)
                {
                    var ware = GetBranchWare(branchConfig, container.WareId);
                    if (ware == null)
                        return UpdatedEntityResult.Failed(UpdatedDataType.WareLegacy, container.WareId);
                    container.WareId = ware.Id;
                }
                // Here the containers go in with the header, not through a separate
                // DeleteContainers and Add pass.
                _wareReceiptService.EditWithContainers(editedEntity);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Removes the server copy of a branch ware receipt. A receipt that was never synced, or is
        /// already gone, is not an error: the call still succeeds, so repeating a delete is
        /// harmless.
        /// </summary>
        public UpdatedEntityResult DeleteWareReceipt(int branchId, int wareReceiptId)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            // wareReceiptId is the branch-side id and is matched against BranchEntityId, not
            // against the server Id.
            var serverEntity = _wareReceiptService.GetSingle(wr => wr.BranchId == branchId && wr.BranchEntityId == wareReceiptId);

            if (serverEntity != null)
            {
                _wareReceiptService.Delete(serverEntity);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts a single ware transaction, which has no containers. The facture and ware receipt
        /// links are optional, and the ware is required.
        /// </summary>
        public UpdatedEntityResult UpdateWareTransaction(int branchId, WareTransactionDto entity)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var serverEntity = _wareTransactionService.GetSingle(wt => wt.BranchId == branchId && wt.BranchEntityId == entity.Id);

            var facture = GetBranchFacture(branchConfig, entity.FactureId);
            var wareReceipt = GetBranchWareReceipt(branchConfig, entity.WareReceiptId);
            var ware = GetBranchWare(branchConfig, entity.WareId);

            // A null FactureId means there is no facture and passes the check; a non-null id that
            // doesn't translate fails. For example, FactureId 8 with no server facture gives
            // Failed(Facture, 8), while a null FactureId stores null.
            if (facture == null && entity.FactureId != null)
                return UpdatedEntityResult.Failed(UpdatedDataType.Facture, entity.FactureId.Value);
            
            // The ware receipt link follows the same rule: null passes, and an id that can't be
            // resolved fails with WareReceipt.
            if (wareReceipt == null && entity.WareReceiptId != null)
                return UpdatedEntityResult.Failed(UpdatedDataType.WareReceipt, entity.WareReceiptId.Value);
            
            if (ware == null)
                return UpdatedEntityResult.Failed(UpdatedDataType.WareLegacy, entity.WareId);

            if (serverEntity == null)
            {
                WareTransaction newEntity = AutoMapper.Mapper.Map<WareTransaction>(entity);
                newEntity.Id = 0;
                newEntity.BranchId = branchId;
                newEntity.BranchEntityId = entity.Id;
                newEntity.WareId = ware.Id;
                // Both optional links are rewritten to server Ids, or left null when the DTO had
                // none.
                newEntity.FactureId = facture == null ? null : (int?)facture.Id;
                newEntity.WareReceiptId = wareReceipt == null ? null : (int?)wareReceipt.Id;
                _wareTransactionService.Add(newEntity);
            }
            else
            {
                var editedEntity = AutoMapper.Mapper.Map<WareTransaction>(entity);
                editedEntity.Id = serverEntity.Id;
                editedEntity.BranchId = branchId;
                editedEntity.BranchEntityId = entity.Id;
                editedEntity.WareId = ware.Id;
                editedEntity.FactureId = facture == null ? null : (int?)facture.Id;
                editedEntity.WareReceiptId = wareReceipt == null ? null : (int?)wareReceipt.Id;
                _wareTransactionService.Edit(editedEntity);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Removes the server copy of a branch ware transaction, looked up by branch id and
        /// branch-side id. A missing row still returns Succeeded.
        /// </summary>
        public UpdatedEntityResult DeleteWareTransaction(int branchId, int wareTransactionId)
        {
            var branchConfig = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfig == null)
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            if (!branchConfig.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var serverEntity = _wareTransactionService.GetSingle(wt => wt.BranchId == branchId && wt.BranchEntityId == wareTransactionId);
            
            if (serverEntity != null)
            {
                _wareTransactionService.Delete(serverEntity);
            }
            return UpdatedEntityResult.Succeeded();
        }
        #endregion

        #region Legacy Inventory

        private int GetBranchFinancialYearId(ControlCenterBranchConfiguration branchConfig, int branchFinancialYearId)
        {
            return 1;
        }
        /// <summary>
        /// Translates a branch item id to the server Item. A null id returns null, which callers
        /// treat as unresolved. When inventory is defined on the server, the id is looked up
        /// directly as a server Id. Otherwise the row is found by where it came from: for example,
        /// branch 3 with item 42 matches BranchId 3 and BranchEntityId 42.
        /// </summary>
        private Item GetBranchLegacyItem(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (entityId == null)
                return null;
            return branchConfig.IsInventoryDefinedOnServer
                     ? _legacyItemService.GetSingle(i => i.Id == entityId.Value)
                     : _legacyItemService.GetSingle(i => i.BranchId == branchConfig.BranchId && i.BranchEntityId == entityId.Value);
        }
        #endregion
    }
}
