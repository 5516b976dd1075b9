/*
 * Mirrors records sent by a branch (items, units, unit relations, return purchase factures and
 * exit assignments) into server-side tables, translating each branch-local id into a server id by
 * looking up rows on the pair BranchId and BranchEntityId. Each method first loads the branch
 * configuration, throws if none exists, and returns Succeeded without writing anything when the
 * configuration says the server should not hold this data. Any referenced row that cannot be found
 * makes the method return Failed with the data type and the branch-side id that was missing.
 * Otherwise the method adds the row or edits the existing one. Document methods save the header
 * first and then replace its containers, because each container needs the header's server Id.
 */
namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    using System;
    using Shared.Server;
    using Zennenex.LegacyInventory.Business.Shared;
    using Zennenex.BaseInventory.Business.Shared;
    using Zennenex.POS.Model.LegacyInventory.EntityModels;
    using Zennenex.POS.Model.LegacyInventory.DTO;
    using Zennenex.POS.Model.BaseInventory.EntityModels;
    using Zennenex.POS.Model.ControlCenter.EntityModels;
    using Zennenex.POS.Model.Security.EntityModels;
    using Zennenex.POS.Model.Accounting.EntityModels;
    using Shared.Common;
    using Inventory = Zennenex.POS.Model.LegacyInventory.EntityModels.Inventory;

    public partial class BranchDataUpdaterService : IBranchDataUpdaterService
    {
        /// <summary>
        /// Upserts two linked rows: first the base InventoryItem under its category, then the
        /// legacy Item that points to it, its category, its units and its base inventory. The base
        /// item is written before any legacy lookup is checked, so a later Failed return still
        /// leaves the base item saved.
        /// </summary>
        public UpdatedEntityResult UpdateItem(int branchId, ItemDto entity)
        {
            // A missing configuration is an exception rather than a Failed result, because Failed
            // only carries a data type and an id to report.
            ControlCenterBranchConfiguration branchConfiguration = this._branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            // Either flag ends the call early with success. Only a branch whose inventory is
            // controlled at the server and not defined on the server gets its items stored.
            if (branchConfiguration.IsInventoryDefinedOnServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            if (!branchConfiguration.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            InventoryItemCategory baseItemCategory = null;
            // The non-short-circuit & gives the same result as && here, because both operands are
            // plain comparisons with no side effects.
            baseItemCategory = this._baseItemCategoryService.GetSingle(ic => ic.BranchId == branchId & ic.BranchEntityId == entity.InventoryItemCategoryId);
            InventoryItem baseItem = this._baseItemService.GetSingle(i => i.BranchId == branchId & i.BranchEntityId == entity.InventoryItemId);

            // The category is required, but the item itself is not. A missing base item is treated
            // as new data to add.
            if (baseItemCategory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.InventoryItemCategories, entity.InventoryItemCategoryId);
            }
            if (baseItem == null)
            {
                // The CategoryId is the server category Id, not the branch's
                // InventoryItemCategoryId, so rows stay linked by server keys.
                InventoryItem baseItemToAdd = new InventoryItem() {
                    BranchId = branchId,
                    BranchEntityId = entity.InventoryItemId,
                    CategoryId = baseItemCategory.Id,
                    Code = entity.InventoryItemCode,
                    IsDefinedOnServer = false,
                    Name = entity.InventoryItemName
                };
                this._baseItemService.Add(baseItemToAdd);
            }
            else
            {
                // On edit, IsDefinedOnServer is forced to false just as on add, so a row re-sent
                // by the branch always ends up with the flag cleared.
                baseItem.CategoryId = baseItemCategory.Id;
                baseItem.Code = entity.InventoryItemCode;
                baseItem.IsDefinedOnServer = false;
                baseItem.Name = entity.InventoryItemName;
                this._baseItemService.Edit(baseItem);
            }
            // Every lookup runs before any check, so the checks below can report the first missing
            // dependency in a fixed order: category, primary unit, secondary unit, then inventory.
            ItemCategory legacyItemCategory = this._legacyItemCategoryService.GetSingle(ic => ic.BranchId == branchId & ic.BranchEntityId == entity.ItemCategoryId);
            Unit primaryUnit = this._unitService.GetSingle(u => u.BranchId == branchId & u.BranchEntityId == entity.PrimaryUnitId);
            Unit secondaryUnit = this._unitService.GetSingle(u => u.BranchId == branchId & u.BranchEntityId == entity.SecondaryUnitId);
            // The base item is fetched again instead of reusing baseItem, because on the add path
            // baseItem is still null. Its Id is then used below without a null check.
            InventoryItem relatedBaseItem = this._baseItemService.GetSingle(i => i.BranchId == branchId & i.BranchEntityId == entity.InventoryItemId);
            Inventory relatedLegacyInventory = this._legacyInventoryService.GetSingle(i => i.BranchId == branchId & i.BranchEntityId == entity.BaseInventoryId);
            Item item = this._legacyItemService.GetSingle(i => i.BranchId == branchId & i.BranchEntityId == entity.Id);

            if (legacyItemCategory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyItemCategory, entity.ItemCategoryId);
            }
            if (primaryUnit == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyUnit, entity.PrimaryUnitId);
            }
            // The secondary unit is optional. When SecondaryUnitId is null, a missing unit is not
            // an error, and secondaryUnit?.Id stores null on the item. When the id is given, for
            // example 7, and no unit matches, the call fails with LegacyUnit and 7.
            if (secondaryUnit == null && entity.SecondaryUnitId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyUnit, entity.SecondaryUnitId.Value);
            }
            if (relatedLegacyInventory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyInventory, entity.BaseInventoryId);
            }
            // Add and edit set the same fields from the DTO, with every foreign key replaced by
            // the server Id of the row found above.
            if (item == null)
            {
                Item itemToAdd = new Item() {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    BaseInventoryId = relatedLegacyInventory.Id,
                    BaseQuantityPrimary = entity.BaseQuantityPrimary,
                    BaseQuantityPrimaryUnitPrice = entity.BaseQuantityPrimaryUnitPrice,
                    BaseQuantitySecondary = entity.BaseQuantitySecondary,
                    CreateDate = entity.CreateDate,
                    Descriptions = entity.Descriptions,
                    InventoryItemId = relatedBaseItem.Id,
                    IsDefinedOnServer = false,
                    ItemCategoryId = legacyItemCategory.Id,
                    MinimumQuantityPrimary = entity.MinimumQuantityPrimary,
                    MinimumQuantitySecondary = entity.MinimumQuantitySecondary,
                    Name = entity.Name,
                    PrimaryUnitId = primaryUnit.Id,
                    SecondaryUnitId = secondaryUnit?.Id
                };
                this._legacyItemService.Add(itemToAdd);
            }
            else
            {
                // Edit overwrites every listed field, including CreateDate and the branch keys,
                // with the values the branch sent.
                item.BranchId = branchId;
                item.BranchEntityId = entity.Id;
                item.BaseInventoryId = relatedLegacyInventory.Id;
                item.BaseQuantityPrimary = entity.BaseQuantityPrimary;
                item.BaseQuantityPrimaryUnitPrice = entity.BaseQuantityPrimaryUnitPrice;
                item.BaseQuantitySecondary = entity.BaseQuantitySecondary;
                item.CreateDate = entity.CreateDate;
                item.Descriptions = entity.Descriptions;
                item.InventoryItemId = relatedBaseItem.Id;
                item.IsDefinedOnServer = false;
                item.ItemCategoryId = legacyItemCategory.Id;
                item.MinimumQuantityPrimary = entity.MinimumQuantityPrimary;
                item.MinimumQuantitySecondary = entity.MinimumQuantitySecondary;
                item.Name = entity.Name;
                item.PrimaryUnitId = primaryUnit.Id;
                item.SecondaryUnitId = secondaryUnit?.Id;
                this._legacyItemService.Edit(item);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts one unit keyed by branch and branch-side id, and copies only its Name. This is
        /// the same gating as UpdateItem, folded into one condition.
        /// </summary>
        public UpdatedEntityResult UpdateUnit(int branchId, UnitDto entity)
        {
            ControlCenterBranchConfiguration branchConfiguration = this._branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            if (branchConfiguration.IsInventoryDefinedOnServer || !branchConfiguration.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            Unit legacyUnit = this._unitService.GetSingle(i => i.BranchId == branchId & i.BranchEntityId == entity.Id);

            if (legacyUnit == null)
            {
                // The variable is named categoryToAdd, but it holds the new Unit.
                Unit categoryToAdd = new Unit() {
                    BranchId = branchId,
                    BranchEntityId = entity.Id,
                    IsDefinedOnServer = false,
                    Name = entity.Name
                };
                this._unitService.Add(categoryToAdd);
            }
            else
            {
                legacyUnit.IsDefinedOnServer = false;
                legacyUnit.Name = entity.Name;
                this._unitService.Edit(legacyUnit);
            }
            return UpdatedEntityResult.Succeeded();
        }

        /// <summary>
        /// Upserts the conversion Relation between two units. The relation row is keyed by the
        /// server Ids of both units, not by branch keys, and it carries no BranchId.
        /// </summary>
        public UpdatedEntityResult UpdateUnitRelation(int branchId, UnitRelationDto entity)
        {
            ControlCenterBranchConfiguration branchConfiguration = this._branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            if (branchConfiguration.IsInventoryDefinedOnServer || !branchConfiguration.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            // Unlike UpdateItem, both units are required here. Either one missing returns Failed
            // with that unit's branch-side id.
            Unit relatedPrimaryUnit = this._unitService.GetSingle(u => u.BranchId == branchId & u.BranchEntityId == entity.PrimaryUnitId);
            Unit relatedSecondaryUnit = this._unitService.GetSingle(u => u.BranchId == branchId & u.BranchEntityId == entity.SecondaryUnitId);

            if (relatedPrimaryUnit == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyUnit, entity.PrimaryUnitId);
            }
            if (relatedSecondaryUnit == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyUnit, entity.SecondaryUnitId);
            }
            // The pair is ordered: primary A with secondary B and primary B with secondary A match
            // different rows, so each direction is stored separately.
            UnitRelation unitRelation = this._unitRelationService.GetSingle(ur => ur.PrimaryUnitId == relatedPrimaryUnit.Id & ur.SecondaryUnitId == relatedSecondaryUnit.Id);
            if (unitRelation == null)
            {
                UnitRelation unitRelationToAdd = new UnitRelation() {
                    PrimaryUnitId = relatedPrimaryUnit.Id,
                    SecondaryUnitId = relatedSecondaryUnit.Id,
                    Relation = entity.Relation
                };
                this._unitRelationService.Add(unitRelationToAdd);
            }
            else
            {
                // An existing relation only has its Relation value replaced, because its two unit
                // keys are what matched it.
                unitRelation.Relation = entity.Relation;
                this._unitRelationService.Edit(unitRelation);
            }
            return UpdatedEntityResult.Succeeded();
        }


        /// <summary>
        /// Upserts a return purchase facture header, then rebuilds its containers from the DTO.
        /// Only IsInventoryControlledAtServer gates this call; IsInventoryDefinedOnServer is not
        /// checked.
        /// </summary>
        public UpdatedEntityResult UpdateReturnPurchaseFacture(int branchId, ReturnPurchaseFactureDto entity)
        {
            ControlCenterBranchConfiguration branchConfiguration = this._branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            if (!branchConfiguration.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            ReturnPurchaseFacture returnPurchaseFacture = this._returnPurchaseFactureService.GetSingle(f => f.BranchId == branchId & f.BranchEntityId == entity.Id);
            ReturnPurchaseFacture returnPurchaseFactureToAdd = null;
            // The helper methods translate branch-side ids to server rows using the branch
            // configuration. The financial year result is an int and is not validated here.
            int branchFinancialYearId = this.GetBranchFinancialYearId(branchConfiguration, entity.FinancialYearId);
            PurchaseFacture branchPurchaseFacture = this.GetBranchPurchaseFacture(branchConfiguration, entity.PurchaseFactureId);
            User branchUser = this.GetBranchUser(branchConfiguration, entity.OwnerUserId);
            Account branchAccount = this.GetBranchAccount(branchConfiguration, entity.BuyerAccountId);

            // The purchase facture link is optional. It fails only when an id was sent and no
            // matching facture was found. A null id leaves PurchaseFactureId null through ?.Id.
            if (branchPurchaseFacture == null && entity.PurchaseFactureId != null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.PurchaseFacture, entity.PurchaseFactureId.Value);
            }
            if (branchUser == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.User, entity.OwnerUserId);
            }
            if (branchAccount == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.Accounting, entity.BuyerAccountId);
            }
            // The header's existence decides between Add and Edit, but in both cases the header is
            // rebuilt from the DTO by AutoMapper.
            if (returnPurchaseFacture == null)
            {
                // Add
                ReturnPurchaseFacture returnPurchaseFactureMapped = AutoMapper.Mapper.Map<ReturnPurchaseFacture>(entity);
                // Clearing the mapped containers means Add saves the header alone. The containers
                // are written afterwards with server ids, not the branch ids AutoMapper copied.
                returnPurchaseFactureMapped.ReturnPurchaseFactureContainers.Clear();
                returnPurchaseFactureMapped.BranchId = branchId;
                returnPurchaseFactureMapped.BranchEntityId = entity.Id;
                returnPurchaseFactureMapped.FinancialYearId = branchFinancialYearId;
                returnPurchaseFactureMapped.OwnerUserId = branchUser.Id;
                returnPurchaseFactureMapped.BuyerAccountId = branchAccount.Id;
                returnPurchaseFactureMapped.PurchaseFactureId = branchPurchaseFacture?.Id;
                this._returnPurchaseFactureService.Add(returnPurchaseFactureMapped);
                returnPurchaseFactureToAdd = returnPurchaseFactureMapped;
            }
            else
            {
                // Edit
                ReturnPurchaseFacture returnPurchaseFactureMapped = AutoMapper.Mapper.Map<ReturnPurchaseFacture>(entity);
                returnPurchaseFactureMapped.ReturnPurchaseFactureContainers.Clear();
                // Edit sends a newly mapped object carrying the existing server Id instead of
                // changing the loaded row. Every mapped field is therefore taken from the DTO.
                returnPurchaseFactureMapped.Id = returnPurchaseFacture.Id;
                returnPurchaseFactureMapped.BranchId = branchId;
                returnPurchaseFactureMapped.BranchEntityId = entity.Id;
                returnPurchaseFactureMapped.FinancialYearId = branchFinancialYearId;
                returnPurchaseFactureMapped.OwnerUserId = branchUser.Id;
                returnPurchaseFactureMapped.BuyerAccountId = branchAccount.Id;
                returnPurchaseFactureMapped.PurchaseFactureId = branchPurchaseFacture?.Id;
                this._returnPurchaseFactureService.Edit(returnPurchaseFactureMapped);
                returnPurchaseFactureToAdd = returnPurchaseFactureMapped;
            }
            
            // Deleting all the containers for Facture
            this._returnPurchaseFactureService.DeleteContainers(returnPurchaseFactureToAdd.Id);

            // The branch's container list replaces the stored one after the delete above. If a
            // container fails, those added before it stay saved and later ones are skipped. For
            // example, with three containers and the second item missing, one container is stored
            // and the result is Failed with the second ItemId.
            foreach (ReturnPurchaseFactureContainerDto container in entity.ReturnPurchaseFactureContainers)
            {
                Item branchItem = this.GetBranchLegacyItem(branchConfiguration, container.ItemId);
                Inventory branchInventory = this.GetBranchLegacyInventory(branchConfiguration, container.InventoryId);
                // Mapping happens before the checks, and then the id fields below are replaced
                // with server values.
                ReturnPurchaseFactureContainer returnpurchaseFactureContainer = AutoMapper.Mapper.Map<ReturnPurchaseFactureContainer>(container);

                if (branchItem == null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.LegacyItem, container.ItemId);
                }
                // The container inventory is optional, in the same way as the purchase facture
                // link: it fails only when an InventoryId was sent and could not be found.
                if (branchInventory == null && container.InventoryId != null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.LegacyInventory, container.InventoryId.Value);
                }
                // Each container is tied to the header saved above by its server Id and keeps its
                // own branch-side Id as BranchEntityId.
                returnpurchaseFactureContainer.ReturnPurchaseFactureId = returnPurchaseFactureToAdd.Id;
                returnpurchaseFactureContainer.ItemId = branchItem.Id;
                returnpurchaseFactureContainer.InventoryId = branchInventory?.Id;
                returnpurchaseFactureContainer.BranchId = branchId;
                returnpurchaseFactureContainer.BranchEntityId = container.Id;
                this._returnPurchaseFactureContainerService.Add(returnpurchaseFactureContainer);
            }
            return UpdatedEntityResult.Succeeded();
        }


        /// <summary>
        /// Upserts an exit assignment header that moves goods from a source inventory to a
        /// destination inventory, then replaces its containers. The flow follows
        /// UpdateReturnPurchaseFacture, but both inventories are required and there is no optional
        /// link.
        /// </summary>
        public UpdatedEntityResult UpdateExitAssignment(int branchId, ExitAssignmentDto entity)
        {
            ControlCenterBranchConfiguration branchConfiguration = this._branchConfigurationService.GetSingle(b => b.BranchId == branchId);
            if (branchConfiguration == null)
            {
                throw new Exception(string.Format("There is no configuration for Branch: {0}", branchId));
            }
            if (!branchConfiguration.IsInventoryControlledAtServer)
            {
                return UpdatedEntityResult.Succeeded();
            }
            // The existing header is matched by branch keys. Its server Id is needed only on the
            // edit path.
            ExitAssignment exitAssignment = this._exitAssignmentService.GetSingle(f => f.BranchId == branchId & f.BranchEntityId == entity.Id);
            ExitAssignment exitAssignmentToAdd = null;
            int branchFinancialYearId = this.GetBranchFinancialYearId(branchConfiguration, entity.FinancialYearId);
            User branchUser = this.GetBranchUser(branchConfiguration, entity.OwnerUserId);
            Inventory branchSourceInventory = this.GetBranchLegacyInventory(branchConfiguration, entity.SourceInventoryId);
            Inventory branchDestinationInventory = this.GetBranchLegacyInventory(branchConfiguration, entity.DestinationInventoryId);

            if (branchUser == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.User, entity.OwnerUserId);
            }
            // Both the source and the destination inventory must resolve. Each failure reports the
            // specific branch-side inventory id.
            if (branchSourceInventory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyInventory, entity.SourceInventoryId);
            }
            if (branchDestinationInventory == null)
            {
                return UpdatedEntityResult.Failed(UpdatedDataType.LegacyInventory, entity.DestinationInventoryId);
            }
            if (exitAssignment == null)
            {
                // Add
                ExitAssignment exitAssignmentMapped = AutoMapper.Mapper.Map<ExitAssignment>(entity);
                // Containers are cleared from the mapped header so Add or Edit writes the header
                // alone; the rebuilt containers are added in the loop below.
                exitAssignmentMapped.ExitAssignmentContainers.Clear();
                exitAssignmentMapped.BranchId = branchId;
                exitAssignmentMapped.BranchEntityId = entity.Id;
                exitAssignmentMapped.FinancialYearId = branchFinancialYearId;
                exitAssignmentMapped.OwnerUserId = branchUser.Id;
                exitAssignmentMapped.SourceInventoryId = branchSourceInventory.Id;
                exitAssignmentMapped.DestinationInventoryId = branchDestinationInventory.Id;
                this._exitAssignmentService.Add(exitAssignmentMapped);
                exitAssignmentToAdd = exitAssignmentMapped;
            }
            else
            {
                // Edit
                ExitAssignment exitAssignmentMapped = AutoMapper.Mapper.Map<ExitAssignment>(entity);
                exitAssignmentMapped.ExitAssignmentContainers.Clear();
                // As with the facture, the edit path sends a newly mapped object carrying the
                // existing Id, so all mapped fields come from the DTO.
                exitAssignmentMapped.Id = exitAssignment.Id;
                exitAssignmentMapped.BranchId = branchId;
                exitAssignmentMapped.BranchEntityId = entity.Id;
                exitAssignmentMapped.FinancialYearId = branchFinancialYearId;
                exitAssignmentMapped.OwnerUserId = branchUser.Id;
                exitAssignmentMapped.SourceInventoryId = branchSourceInventory.Id;
                exitAssignmentMapped.DestinationInventoryId = branchDestinationInventory.Id;
                this._exitAssignmentService.Edit(exitAssignmentMapped);
                exitAssignmentToAdd = exitAssignmentMapped;
            }
            
            // Deleting all the containers for Exit Assignment
            this._exitAssignmentService.DeleteContainers(exitAssignmentToAdd.Id);

            // The stored containers were all deleted just above, so after a full pass they match
            // the DTO exactly. A missing item stops the loop and leaves only the containers added
            // before it.
            foreach (ExitAssignmentContainerDto container in entity.ExitAssignmentContainers)
            {
                Item branchItem = this.GetBranchLegacyItem(branchConfiguration, container.ItemId);
                ExitAssignmentContainer exitAssignmentContainer = AutoMapper.Mapper.Map<ExitAssignmentContainer>(container);

                // Only the item is resolved for an exit assignment container. It carries no
                // per-line inventory, unlike return purchase facture containers.
                if (branchItem == null)
                {
                    return UpdatedEntityResult.Failed(UpdatedDataType.LegacyItem, container.ItemId);
                }
                exitAssignmentContainer.ExitAssignmentId = exitAssignmentToAdd.Id;
                exitAssignmentContainer.ItemId = branchItem.Id;
                exitAssignmentContainer.BranchId = branchId;
                exitAssignmentContainer.BranchEntityId = container.Id;
                this._exitAssignmentContainerService.Add(exitAssignmentContainer);
            }
            return UpdatedEntityResult.Succeeded();
        }
    }
}
