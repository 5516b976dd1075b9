/*
 * Resolves branch-side entity ids to the server's copies of inventories, menus, wares, purchase
 * factures, sales factures and ware receipts, and copies a branch menu and its containers into
 * server storage. Each lookup returns null when no id is given. Otherwise it matches either on the
 * server Id directly or on the pair of branch id and the branch's own entity id, depending on the
 * branch configuration flags. SyncMenu has to run before SyncMenuContainers, because containers
 * take the synced menu's server Id. Each container's ware must also already be synced for the same
 * branch.
 */
using System.Collections.Generic;
using AutoMapper;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Delivery.DTO;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        /// <summary>
        /// When the branch's inventory is defined on the server, entityId is already a server Id.
        /// Otherwise it is the branch's own id and is matched against BranchEntityId within that
        /// branch. For example, with the flag off, branch 5 and id 12 find the inventory whose
        /// BranchId is 5 and BranchEntityId is 12.
        /// </summary>
        private Inventory GetBranchLegacyInventory(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return branchConfig.IsInventoryDefinedOnServer ? _legacyInventoryService.GetSingle(i => i.Id == entityId.Value) : _legacyInventoryService.GetSingle(i => i.BranchId == branchConfig.BranchId && i.BranchEntityId == entityId.Value);
        }

        private Menu GetBranchMenu(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return branchConfig.IsMenuDefinedOnServer ? _menuService.GetSingle(m => m.Id == entityId.Value) : _menuService.GetSingle(m => m.BranchId == branchConfig.BranchId && m.BranchEntityId == entityId.Value);
        }

        /// <summary>
        /// Chooses between server Id and branch entity id using the menu flag, the same flag
        /// GetBranchMenu reads.
        /// </summary>
        private Ware GetBranchWare(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return branchConfig.IsMenuDefinedOnServer ? _wareService.GetSingle(w => w.Id == entityId.Value) : _wareService.GetSingle(w => w.BranchId == branchConfig.BranchId && w.BranchEntityId == entityId.Value);
        }

        /// <summary>
        /// Purchase factures, sales factures and ware receipts are looked up only by branch id plus
        /// branch entity id, with no server-defined case.
        /// </summary>
        private Zennenex.POS.Model.LegacyInventory.EntityModels.PurchaseFacture GetBranchPurchaseFacture(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return _purchaseFactureService.GetSingle(f => f.BranchId == branchConfig.BranchId && f.BranchEntityId == entityId.Value);
        }

        private Facture GetBranchFacture(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return _factureService.GetSingle(f => f.BranchId == branchConfig.BranchId && f.BranchEntityId == entityId);
        }

        private Zennenex.POS.Model.LegacyInventory.EntityModels.WareReceipt GetBranchWareReceipt(ControlCenterBranchConfiguration branchConfig, int? entityId)
        {
            if (!entityId.HasValue) return null;
            return _wareReceiptService.GetSingle(wr => wr.BranchId == branchConfig.BranchId && wr.BranchEntityId == entityId);
        }

        /// <summary>
        /// Upserts by the branch's menu id. The DTO is mapped to a fresh entity; if a row already
        /// exists for this branch and BranchEntityId, its server Id is copied onto the new entity
        /// so Edit updates that row instead of adding another. The returned entity carries the
        /// server Id that SyncMenuContainers needs.
        /// </summary>
        private Menu SyncMenu(MenuDto menu, ControlCenterBranchConfiguration config)
        {
            var oldMenu = _menuService.GetSingle(e => e.BranchId == config.BranchId && e.BranchEntityId == menu.Id);
            var newMenu = Mapper.Map<Menu>(menu);
            newMenu.BranchId = config.BranchId;
            if (oldMenu == null)
            {
                _menuService.Add(newMenu);
            }
            else
            {
                newMenu.Id = oldMenu.Id;
                _menuService.Edit(newMenu);
            }
            return newMenu;
        }

        /// <summary>
        /// Adds one container per DTO, linking it to syncedMenuId and to the server Id of its ware.
        /// It stops at the first container whose ware has not been synced and returns that failure,
        /// and containers added before it stay added. Existing containers for the menu are not
        /// looked up, so every call adds new rows.
        /// </summary>
        private UpdatedEntityResult SyncMenuContainers(int syncedMenuId, List<MenuContainerDto> menuContainers, ControlCenterBranchConfiguration config)
        {
            foreach (var menuContainer in menuContainers)
            {
                int? relatedWareId;
                var validateResult = ValidateMenuContainer(menuContainer, config, out relatedWareId);
                if (!validateResult.IsSucceed || !relatedWareId.HasValue) return validateResult;
                var newMenuContainer = Mapper.Map<MenuContainer>(menuContainer);
                newMenuContainer.BranchId = config.BranchId;
                newMenuContainer.MenuId = syncedMenuId;
                newMenuContainer.WareId = relatedWareId.Value;
                _menuContainerService.Add(newMenuContainer);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// menuContainer.WareId is the branch's ware id and is translated to the server ware Id
        /// through BranchEntityId. relatedWareId is null exactly when the result is failed; the
        /// failure reports the ware type and the branch ware id.
        /// </summary>
        private UpdatedEntityResult ValidateMenuContainer(MenuContainerDto menuContainer, ControlCenterBranchConfiguration config, out int? relatedWareId)
        {
            var syncedWare = _wareService.GetSingle(w => w.BranchId == config.BranchId && w.BranchEntityId == menuContainer.WareId);
            relatedWareId = syncedWare?.Id;
            return syncedWare == null ?
                UpdatedEntityResult.Failed(UpdatedDataType.Ware, menuContainer.WareId) :
                UpdatedEntityResult.Succeeded();
        }
    }
}
