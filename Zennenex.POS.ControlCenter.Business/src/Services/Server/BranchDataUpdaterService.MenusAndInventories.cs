/*
 * Stores menu and inventory records sent by a branch, keying each server row by the branch id plus
 * the branch's own id for that record (BranchEntityId). Each method first loads the branch's
 * configuration and throws if there is none. It returns success without writing anything when the
 * configuration says the server owns that kind of data. Otherwise it upserts: it looks up the row
 * by the branch pair, adds a new one if none is found, or edits the found one. Inventory and item
 * category updates write a base-inventory record first, then re-read it so the legacy record can
 * point at its server Id.
 */
using System;
using AutoMapper;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.ModelBase;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.BaseInventory.Business.Shared;



namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        /// <summary>
        /// The DTO's Id is the branch-side key: it goes into BranchEntityId, and the lookup below
        /// matches on it together with branchId.
        /// </summary>
        public UpdatedEntityResult UpdateWareCategory(int branchId, WareCategoryDto entity)
        {
            // A missing configuration is reported by throwing, not by a Failed result, so callers
            // see an exception for an unknown branch.
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            // When the menu is defined on the server, branch changes are ignored but still
            // reported as Succeeded.
            if (config.IsMenuDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var category = _wareCategoryService.GetSingle(e => e.BranchId == branchId && e.BranchEntityId == entity.Id);

            if (category == null)
            {
                var mappedEntity = Mapper.Map<WareCategory>(entity);
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _wareCategoryService.Add(mappedEntity);

            }
            else
            {
                // Mapping creates a fresh object, so its Id is replaced with the existing server
                // row's Id for Edit to target that row; e.g. branch 3 sends Id 12, the server row
                // has Id 57, BranchId 3 and BranchEntityId 12, so the mapped entity gets Id 57.
                var mappedEntity = Mapper.Map<WareCategory>(entity);
                mappedEntity.Id = category.Id;
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _wareCategoryService.Edit(mappedEntity);
            }

            return UpdatedEntityResult.Succeeded();

        }

        /// <summary>
        /// Same upsert as UpdateWareCategory, applied to descriptions and gated by the same menu
        /// flag.
        /// </summary>
        public UpdatedEntityResult UpdateDescription(int branchId, DescriptionDto entity)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            if (config.IsMenuDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }


            var description = _descriptionService.GetSingle(e => e.BranchId == branchId && e.BranchEntityId == entity.Id);

            if (description == null)
            {
                var mappedEntity = Mapper.Map<Description>(entity);
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _descriptionService.Add(mappedEntity);

            }
            else
            {
                var mappedEntity = Mapper.Map<Description>(entity);
                mappedEntity.Id = description.Id;
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _descriptionService.Edit(mappedEntity);
            }

            return UpdatedEntityResult.Succeeded();
        }

        public UpdatedEntityResult UpdateMenu(int branchId, MenuDto menu)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId, "Branch");

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            if (config.IsMenuDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            // The copy carries only Descriptions, Id and Name, leaving out MenuContainers, so
            // SyncMenu handles the menu row alone and the containers are handled separately below.
            var m = new MenuDto()
            {
                Descriptions = menu.Descriptions,
                Id = menu.Id,
                Name = menu.Name
            };

            var syncedMenu = SyncMenu(m, config);

            // Existing containers of the synced menu are deleted and then rebuilt from the
            // incoming list, so the stored containers follow the branch's list instead of being
            // merged. The result of SyncMenuContainers is what the caller gets, and the old
            // containers are already gone by then.
            _menuService.DeleteMenuContainers(syncedMenu.Id);

            return SyncMenuContainers(syncedMenu.Id, menu.MenuContainers, config);
        }

        /// <summary>
        /// Same upsert pattern for give-food places, also skipped when the menu is defined on the
        /// server.
        /// </summary>
        public UpdatedEntityResult UpdateGiveFoodPlace(int branchId, GiveFoodPlaceDto entity)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            if (config.IsMenuDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            var giveFoodPlace = _giveFoodPlaceService.GetSingle(e => e.BranchId == branchId && e.BranchEntityId == entity.Id);

            if (giveFoodPlace == null)
            {
                var mappedEntity = Mapper.Map<GiveFoodPlace>(entity);
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _giveFoodPlaceService.Add(mappedEntity);

            }
            else
            {
                var mappedEntity = Mapper.Map<GiveFoodPlace>(entity);
                mappedEntity.Id = giveFoodPlace.Id;
                mappedEntity.BranchId = branchId;
                mappedEntity.BranchEntityId = entity.Id;

                _giveFoodPlaceService.Edit(mappedEntity);
            }

            return UpdatedEntityResult.Succeeded();
        }

        public UpdatedEntityResult UpdateInventory(int branchId, InventoryDto entity)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            // The inventory is written only when it is not defined on the server and is controlled
            // at the server; either of the two checks alone returns Succeeded with no writes.
            if (config.IsInventoryDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            if (!config.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            // The base inventory is keyed by the DTO's BaseInventoryId, not its Id, because one
            // DTO carries both the base inventory and the legacy inventory.
            var baseInventory = _baseInventoryService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == entity.BaseInventoryId);

            if (baseInventory == null)
            {
                var bi = new Model.BaseInventory.EntityModels.Inventory()
                {
                    BranchEntityId = entity.BaseInventoryId,
                    BranchId = branchId,
                    Descriptions = entity.BaseInventoryDescriptions,
                    IsDefinedOnServer = false,
                    Name = entity.BaseInventoryName,
                    StoreKeeper = entity.BaseInventoryStoreKeeper
                };

                _baseInventoryService.Add(bi);
            }
            else
            {
                // The found entity is edited in place; its BranchId and BranchEntityId already
                // match the lookup, so they are left as they are.
                baseInventory.Descriptions = entity.BaseInventoryDescriptions;
                baseInventory.IsDefinedOnServer = false;
                baseInventory.Name = entity.BaseInventoryName;
                baseInventory.StoreKeeper = entity.BaseInventoryStoreKeeper;

                _baseInventoryService.Edit(baseInventory);
            }

            // These lookups run after the base-inventory add or edit, so baseI is read back from
            // the service rather than taken from the object built above. If it comes back null,
            // the legacy inventory stores a null BaseInventoryId.
            var inventory = _legacyInventoryService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == entity.Id);
            var account = _accountService.GetSingle(a => a.BranchId == branchId && a.BranchEntityId == entity.AccountId);
            var baseI = _baseInventoryService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == entity.BaseInventoryId);

            // If the branch names an account the server has no row for, the method fails with the
            // account's branch id before writing the legacy inventory; the base inventory above
            // has already been saved. A null AccountId passes and leaves the inventory without an
            // account.
            if (account == null && entity.AccountId != null)
                return UpdatedEntityResult.Failed(UpdatedDataType.Account, entity.AccountId.Value);

            if (inventory == null)
            {
                var bi = new Inventory()
                {
                    AccountId = account?.Id,
                    BaseInventoryId = baseI?.Id,
                    BranchEntityId = entity.Id,
                    BranchId = branchId,
                    Descriptions = entity.Descriptions,
                    IsDefinedOnServer = false,
                    IsUtilizable = entity.IsUtilizable,
                    Name = entity.Name
                };

                _legacyInventoryService.Add(bi);
            }
            else
            {
                // Every field is overwritten, including BranchEntityId and BranchId, which hold
                // the same values the lookup matched on.
                inventory.AccountId = account?.Id;
                inventory.BaseInventoryId = baseI?.Id;
                inventory.BranchEntityId = entity.Id;
                inventory.BranchId = branchId;
                inventory.Descriptions = entity.Descriptions;
                inventory.IsDefinedOnServer = false;
                inventory.IsUtilizable = entity.IsUtilizable;
                inventory.Name = entity.Name;

                _legacyInventoryService.Edit(inventory);
            }

            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Same two-level write as UpdateInventory: the base item category first, then the legacy
        /// item category that points at it.
        /// </summary>
        public UpdatedEntityResult UpdateItemCategory(int branchId, ItemCategoryDto entity)
        {
            var config = _branchConfigurationService.GetSingle(b => b.BranchId == branchId);

            if (config == null)
            {
                throw new Exception($"There is no configuration for Branch: {branchId}");
            }

            if (config.IsInventoryDefinedOnServer || !config.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }

            Model.BaseInventory.EntityModels.InventoryItemCategory baseInventoryItemCategoryParent = null;

            // The parent is looked up only when the branch sends a parent id. If that parent is
            // not yet on the server, the lookup returns null and ParentId is stored as null; e.g.
            // parent 8 unknown for branch 3 gives ParentId null.
            if (entity.InventoryItemCategoryParentId != null)
            {
                baseInventoryItemCategoryParent = _baseItemCategoryService.GetSingle(ic => ic.BranchId == branchId && ic.BranchEntityId == entity.InventoryItemCategoryParentId.Value);
            }

            var baseInventoryItemCategory = _baseItemCategoryService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == entity.InventoryItemCategoryId);

            if (baseInventoryItemCategory == null)
            {
                var bi = new Model.BaseInventory.EntityModels.InventoryItemCategory()
                {
                    BranchId = branchId,
                    BranchEntityId = entity.InventoryItemCategoryId,
                    Code = entity.InventoryItemCategoryCode,
                    IsDefinedOnServer = false,
                    Name = entity.InventoryItemCategoryName,
                    ParentId = baseInventoryItemCategoryParent?.Id
                };

                _baseItemCategoryService.Add(bi);
            }
            else
            {
                baseInventoryItemCategory.Code = entity.InventoryItemCategoryCode;
                baseInventoryItemCategory.IsDefinedOnServer = false;
                baseInventoryItemCategory.Name = entity.InventoryItemCategoryName;
                baseInventoryItemCategory.ParentId = baseInventoryItemCategoryParent?.Id;

                _baseItemCategoryService.Edit(baseInventoryItemCategory);
            }

            // Re-read after the add or edit so the legacy category takes its
            // InventoryItemCategoryId from the server row's Id.
            var baseInventoryItemCategory2 = _baseItemCategoryService.GetSingle(ic => ic.BranchId == branchId && ic.BranchEntityId == entity.InventoryItemCategoryId);

            // Despite its name, this variable holds the legacy item category keyed by the DTO's
            // own Id.
            var baseInventory = _legacyItemCategoryService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == entity.Id);

            if (baseInventory == null)
            {
                var bi = new ItemCategory()
                {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    InventoryItemCategoryId = baseInventoryItemCategory2.Id,
                    IsDefinedOnServer = false,
                    IsUtilizable = entity.IsUtilizable,
                    Name = entity.Name
                };

                _legacyItemCategoryService.Add(bi);
            }
            else
            {
                // Edit keeps the existing BranchId and BranchEntityId and refreshes the link to
                // the base category along with the other fields.
                baseInventory.InventoryItemCategoryId = baseInventoryItemCategory2.Id;
                baseInventory.IsDefinedOnServer = false;
                baseInventory.IsUtilizable = entity.IsUtilizable;
                baseInventory.Name = entity.Name;

                _legacyItemCategoryService.Edit(baseInventory);
            }

            return UpdatedEntityResult.Succeeded();
        }
    }
}
