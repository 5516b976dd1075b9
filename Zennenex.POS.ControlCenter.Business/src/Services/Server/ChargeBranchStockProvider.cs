/*
 * Serves one branch's settings, wares, menus, inventories, units, formulas, members, users, images
 * and online orders as DTO lists, reading every set through the injected branch data provider
 * service. Most methods fetch the branch's rows and map each one with AutoMapper's static Mapper,
 * keeping the source order. Inventories, item categories and items are built by hand instead: each
 * legacy row is paired with the base-inventory record its key points to, and fields from both are
 * merged into one DTO. The methods share only the injected service, keep no state between calls
 * and need no particular call order.
 */
using AutoMapper;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public class ChargeBranchStockProvider : IChargeBranchStockProvider
    {
        /// <summary>
        /// Sole data source for every method; assigned once in the constructor and not reassigned
        /// anywhere in this class.
        /// </summary>
        private IBranchDataProviderService _branchDataProviderService;
        public ChargeBranchStockProvider(IBranchDataProviderService branchDataProviderService)
        {
            _branchDataProviderService = branchDataProviderService;
        }
        /// <summary>
        /// Returns the provider's BranchSetting entity unchanged, with no DTO mapping. The catch
        /// rethrows with a bare throw;, which keeps the original stack trace, so callers get the
        /// provider's exception as raised.
        /// </summary>
        public BranchSetting GetSetting(int branchId)
        {
            try
            {
                return _branchDataProviderService.GetSettings(branchId);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareCategoryDto> GetWareCategories(int branchId)
        {
            try
            {
                // A new list is always built, so an empty source gives an empty list; a null
                // source would make the foreach throw NullReferenceException, which the catch
                // passes on.
                var wareCategories = _branchDataProviderService.GetWareCategories(branchId);
                var result = new List<WareCategoryDto>();
                foreach (var row in wareCategories)
                {
                    // Static Mapper.Map needs a map from the provider's row type to
                    // WareCategoryDto to be configured before this runs; without one AutoMapper
                    // throws and the catch rethrows it.
                    result.Add(Mapper.Map<WareCategoryDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareDto> GetWares(int branchId)
        {
            try
            {
                // One DTO per source row, in the provider's order, with duplicate rows kept as
                // duplicate DTOs.
                var wares = _branchDataProviderService.GetWares(branchId);
                var result = new List<WareDto>();
                foreach (var row in wares)
                {
                    result.Add(Mapper.Map<WareDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<DescriptionDto> GetDescriptions(int branchId)
        {
            try
            {
                // Descriptions are mapped one by one, and nothing here links them to wares or
                // categories.
                var descriptions = _branchDataProviderService.GetDescriptions(branchId);
                var result = new List<DescriptionDto>();
                foreach (var row in descriptions)
                {
                    result.Add(Mapper.Map<DescriptionDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareCategoryDescriptionDto> GetWareCategoryDescriptions(int branchId)
        {
            try
            {
                // Each link row is mapped on its own; the method does no lookup against the
                // category or description lists.
                var wareCategoryDescriptions = _branchDataProviderService.GetWareCategoryDescriptions(branchId);
                var result = new List<WareCategoryDescriptionDto>();
                foreach (var row in wareCategoryDescriptions)
                {
                    result.Add(Mapper.Map<WareCategoryDescriptionDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareDescriptionDto> GetWareDescriptions(int branchId)
        {
            try
            {
                // Same fetch-then-map pattern as the ware categories, applied to
                // ware-to-description links.
                var wareDescriptions = _branchDataProviderService.GetWareDescriptions(branchId);
                var result = new List<WareDescriptionDto>();
                foreach (var row in wareDescriptions)
                {
                    result.Add(Mapper.Map<WareDescriptionDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<MenuDto> GetMenus(int branchId)
        {
            try
            {
                // Menus are mapped without their containers; GetMenuContainers returns those
                // separately.
                var menus = _branchDataProviderService.GetMenus(branchId);
                var result = new List<MenuDto>();
                foreach (var row in menus)
                {
                    result.Add(Mapper.Map<MenuDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<MenuContainerDto> GetMenuContainers(int branchId)
        {
            try
            {
                // Container rows go through the same per-row static mapping, so a missing map for
                // this type fails the whole call.
                var menuContainers = _branchDataProviderService.GetMenuContainers(branchId);
                var result = new List<MenuContainerDto>();
                foreach (var row in menuContainers)
                {
                    result.Add(Mapper.Map<MenuContainerDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<InventoryDto> GetInventories(int branchId)
        {
            try
            {
                // Legacy and base lists are both loaded in full first. The loop then scans
                // baseInventories once per legacy row, so the cost grows with legacy count times
                // base count.
                var legacyInventories = _branchDataProviderService.GetLegacyInventories(branchId);

                var baseInventories = _branchDataProviderService.GetBaseInventories(branchId);

                var result = new List<InventoryDto>();

                foreach (var legacyInventory in legacyInventories)
                {
                    // FirstOrDefault keeps the first base record with a matching Id; later records
                    // that share that Id are ignored.
                    var baseInventory = baseInventories.Where(bi => bi.Id == legacyInventory.BaseInventoryId).FirstOrDefault();
                    // An unmatched legacy row gets a freshly constructed Inventory, so the
                    // initializer can read base members without a null check and the Base* fields
                    // hold that object's defaults. Example: a legacy row with BaseInventoryId 7
                    // against base ids 3 and 9 finds no match, so the DTO's BaseInventoryId is the
                    // new object's Id rather than 7.
                    if (baseInventory == null)
                    {
                        baseInventory = new Model.BaseInventory.EntityModels.Inventory();
                    }

                    // The DTO's own identity (Id, Name, Descriptions, IsUtilizable, AccountId,
                    // StoreKeeperName) comes from the legacy row; only the Base* fields come from
                    // the paired base record.
                    var inventory = new InventoryDto
                    {
                        AccountId = legacyInventory.AccountId,
                        BaseInventoryDescriptions = baseInventory.Descriptions,
                        BaseInventoryId = baseInventory.Id,
                        BaseInventoryName = baseInventory.Name,
                        BaseInventoryStoreKeeper = baseInventory.StoreKeeper,
                        Descriptions = legacyInventory.Descriptions,
                        Id = legacyInventory.Id,
                        IsUtilizable = legacyInventory.IsUtilizable,
                        Name = legacyInventory.Name,
                        StoreKeeperName = legacyInventory.StoreKeeperName
                    };
                    result.Add(inventory);
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<ItemCategoryDto> GetItemCategories(int branchId)
        {
            try
            {
                // Item categories use the same legacy-to-base pairing as GetInventories, keyed on
                // the legacy row's InventoryItemCategoryId.
                var legacyItemCategories = _branchDataProviderService.GetLegacyItemCategories(branchId);

                var baseItemCategories = _branchDataProviderService.GetBaseItemCategories(branchId);

                var result = new List<ItemCategoryDto>();

                foreach (var legacyItemCategory in legacyItemCategories)
                {
                    var baseItemCategory = baseItemCategories.Where(bic => bic.Id == legacyItemCategory.InventoryItemCategoryId).FirstOrDefault();
                    if (baseItemCategory == null)
                    {
                        // With no match, Code, Name and ParentId in the DTO come from this newly
                        // constructed category.
                        baseItemCategory = new Model.BaseInventory.EntityModels.InventoryItemCategory();
                    }

                    // InventoryItemCategoryId is read from the base record, not from the legacy
                    // row. On a match the two values are equal, but without one the DTO holds the
                    // new object's Id instead of the legacy key.
                    var itemCategory = new ItemCategoryDto
                    {
                        Id = legacyItemCategory.Id,
                        InventoryItemCategoryCode = baseItemCategory.Code,
                        InventoryItemCategoryId = baseItemCategory.Id,
                        InventoryItemCategoryName = baseItemCategory.Name,
                        InventoryItemCategoryParentId = baseItemCategory.ParentId,
                        IsUtilizable = legacyItemCategory.IsUtilizable,
                        Name = legacyItemCategory.Name
                    };
                    result.Add(itemCategory);
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<ItemDto> GetItems(int branchId)
        {
            try
            {
                // Items are paired with base items on InventoryItemId, using the same per-row
                // linear search as the other two joins.
                var legacyItems = _branchDataProviderService.GetLegacyItems(branchId);

                var baseItems = _branchDataProviderService.GetBaseItems(branchId);

                var result = new List<ItemDto>();

                foreach (var legacyItem in legacyItems)
                {
                    var baseItem = baseItems.Where(bi => bi.Id == legacyItem.InventoryItemId).FirstOrDefault();
                    if (baseItem == null)
                    {
                        // An unmatched item falls back to a new InventoryItem, so its code, name,
                        // id and base category all take that object's defaults.
                        baseItem = new Model.BaseInventory.EntityModels.InventoryItem();
                    }

                    // The DTO carries two category ids. ItemCategoryId is the legacy row's own
                    // category, while InventoryItemCategoryId is the base item's CategoryId.
                    // Quantities, prices, unit ids, IsActive and CreateDate always come from the
                    // legacy row.
                    var item = new ItemDto
                    {
                        BaseInventoryId = legacyItem.BaseInventoryId,
                        BaseQuantityPrimary = legacyItem.BaseQuantityPrimary,
                        BaseQuantityPrimaryUnitPrice = legacyItem.BaseQuantityPrimaryUnitPrice,
                        BaseQuantitySecondary = legacyItem.BaseQuantitySecondary,
                        CreateDate = legacyItem.CreateDate,
                        Descriptions = legacyItem.Descriptions,
                        Id = legacyItem.Id,
                        InventoryItemCategoryId = baseItem.CategoryId,
                        InventoryItemCode = baseItem.Code,
                        InventoryItemId = baseItem.Id,
                        InventoryItemName = baseItem.Name,
                        ItemCategoryId = legacyItem.ItemCategoryId,
                        MinimumQuantityPrimary = legacyItem.MinimumQuantityPrimary,
                        MinimumQuantitySecondary = legacyItem.MinimumQuantitySecondary,
                        Name = legacyItem.Name,
                        PrimaryUnitId = legacyItem.PrimaryUnitId,
                        SecondaryUnitId = legacyItem.SecondaryUnitId,
                        IsActive = legacyItem.IsActive,
                        PrimaryUnitPrice = legacyItem.PrimaryUnitPrice
                    };
                    result.Add(item);
                }

                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<UnitDto> GetUnits(int branchId)
        {
            try
            {
                // Units are mapped one by one; conversions between them are fetched separately by
                // GetUnitRelations.
                var units = _branchDataProviderService.GetUnits(branchId);
                var result = new List<UnitDto>();
                foreach (var row in units)
                {
                    result.Add(Mapper.Map<UnitDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<UnitRelationDto> GetUnitRelations(int branchId)
        {
            try
            {
                // Relation rows are mapped as they are, and the method does not check that the
                // units they reference exist in GetUnits.
                var unitRelations = _branchDataProviderService.GetUnitRelations(branchId);
                var result = new List<UnitRelationDto>();
                foreach (var row in unitRelations)
                {
                    result.Add(Mapper.Map<UnitRelationDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareFormulaDto> GetWareFormulas(int branchId)
        {
            try
            {
                // Ware formulas follow the same fetch-then-map pattern: one DTO per row, in
                // provider order.
                var wareFormulas = _branchDataProviderService.GetWareFormulas(branchId);
                var result = new List<WareFormulaDto>();
                foreach (var row in wareFormulas)
                {
                    result.Add(Mapper.Map<WareFormulaDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<DescriptionFormulaDto> GetDescriptionFormulas(int branchId)
        {
            try
            {
                // Reads from the provider's GetDescriptionFurmulas member and maps each row to
                // DescriptionFormulaDto.
                var descriptionFormulas = _branchDataProviderService.GetDescriptionFurmulas(branchId);
                var result = new List<DescriptionFormulaDto>();
                foreach (var row in descriptionFormulas)
                {
                    result.Add(Mapper.Map<DescriptionFormulaDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<MemberIntroductionMethodDto> GetMemberIntroductionMethods(int branchId)
        {
            try
            {
                // Member introduction methods are mapped per row, and an empty source gives an
                // empty list.
                var memberIntroductionMethods = _branchDataProviderService.GetMemberIntroductionMethods(branchId);
                var result = new List<MemberIntroductionMethodDto>();
                foreach (var row in memberIntroductionMethods)
                {
                    result.Add(Mapper.Map<MemberIntroductionMethodDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<MemberKindDto> GetMemberKinds(int branchId)
        {
            try
            {
                // Member kinds go through the same static mapping, so a missing map for this type
                // fails the call.
                var memberKinds = _branchDataProviderService.GetMemberKinds(branchId);
                var result = new List<MemberKindDto>();
                foreach (var row in memberKinds)
                {
                    result.Add(Mapper.Map<MemberKindDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<RegionDto> GetRegions(int branchId)
        {
            try
            {
                // Regions are mapped row by row in the order the provider returns them.
                var regions = _branchDataProviderService.GetRegions(branchId);
                var result = new List<RegionDto>();
                foreach (var row in regions)
                {
                    result.Add(Mapper.Map<RegionDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<UserGroupDto> GetUserGroups(int branchId)
        {
            try
            {
                // User groups are returned without their permissions, which
                // GetUserGroupPersmissions supplies.
                var userGroups = _branchDataProviderService.GetUserGroups(branchId);
                var result = new List<UserGroupDto>();
                foreach (var row in userGroups)
                {
                    result.Add(Mapper.Map<UserGroupDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<UserGroupPermissionDto> GetUserGroupPersmissions(int branchId)
        {
            try
            {
                // Permission rows are mapped as they are and are not grouped by user group here.
                var userGroupPermissions = _branchDataProviderService.GetUserGroupPermissions(branchId);
                var result = new List<UserGroupPermissionDto>();
                foreach (var row in userGroupPermissions)
                {
                    result.Add(Mapper.Map<UserGroupPermissionDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<UserDto> GetUsers(int branchId)
        {
            try
            {
                // User rows are converted with the static mapper, so only the members that the
                // configured map covers reach the DTO.
                var users = _branchDataProviderService.GetUsers(branchId);
                var result = new List<UserDto>();
                foreach (var row in users)
                {
                    result.Add(Mapper.Map<UserDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<ImageContentDto> GetImageContents(int branchId)
        {
            try
            {
                // Image content rows are mapped on their own; ware-to-image links come from
                // GetWareImages.
                var imageContents = _branchDataProviderService.GetImageContents(branchId);
                var result = new List<ImageContentDto>();
                foreach (var row in imageContents)
                {
                    result.Add(Mapper.Map<ImageContentDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<WareImageDto> GetWareImages(int branchId)
        {
            try
            {
                // Ware image links are mapped per row, with no lookup against the image contents.
                var wareImages = _branchDataProviderService.GetWareImages(branchId);
                var result = new List<WareImageDto>();
                foreach (var row in wareImages)
                {
                    result.Add(Mapper.Map<WareImageDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }
        }
        public List<MemberDto> GetMembers(int branchId)
        {
            try
            {
                // Members follow the same fetch-then-map pattern, and a mapping failure surfaces
                // through the rethrowing catch.
                var members = _branchDataProviderService.GetMembers(branchId);
                var result = new List<MemberDto>();
                foreach (var row in members)
                {
                    result.Add(Mapper.Map<MemberDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }

        }
        /// <summary>
        /// The DTO type is namespace-qualified because Model.Sales.DTO is not among this file's
        /// using directives.
        /// </summary>
        public List<Model.Sales.DTO.OnlineOrderDto> GetOnlineOrders(int branchId)
        {
            try
            {
                // Online orders are mapped one by one, in the provider's order, into Sales
                // OnlineOrderDto objects.
                var onlineOrders = _branchDataProviderService.GetOnlineOrders(branchId);
                var result = new List<Model.Sales.DTO.OnlineOrderDto>();
                foreach (var row in onlineOrders)
                {
                    result.Add(Mapper.Map<Model.Sales.DTO.OnlineOrderDto>(row));
                }
                return result;
            }
            catch (Exception)
            {
                throw;
            }

        }
    }

}
