/*
 * Picks queued control-center jobs and turns a job's message into an UpdatedData record, and reads
 * single records by id, mostly mapping them to DTOs with AutoMapper. GetNextUpdatedData,
 * DeleteUpdatedData and LogUpdateError share the job table through the job service. LogUpdateError
 * stamps LastTryDate, and GetNextUpdatedData reads that stamp to decide whether a job that failed
 * before is retried or passed over in favour of a job for another server. DeleteUpdatedData
 * removes a job so that the next lowest-Id job becomes the head of the queue. The getters are
 * independent id lookups; the inventory, item-category and item getters join a legacy record with
 * its base record by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.BaseInventory.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.Accounting.Business.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.DTO;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    /// <summary>
    /// Holds no state of its own besides the injected services, so every result comes from the
    /// current contents of the job table and the other stores at the time of the call.
    /// </summary>
    public class UpdatedDataProviderService : IUpdatedDataProviderService
    {
        private readonly ISettingControllerService _settingControllerService;
        private readonly IControlCenterJobService _controlCenterJobService;
        private readonly IWareService _wareService;
        private readonly IWareCategoryService _wareCategoryService;
        private readonly IDescriptionService _descriptionService;
        private readonly IGiveFoodPlaceService _giveFoodPlaceService;
        private readonly IMenuService _menuService;
        /// <summary>
        /// The two inventory services share an interface name and are told apart only by namespace;
        /// GetInventory reads from both.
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
        private readonly ICostFactureService _costFactureService;
        private readonly IExitAssignmentService _exitAssignmentService;
        private readonly IPurchaseFactureService _purchaseFactureService;
        private readonly IReturnPurchaseFactureService _returnPurchaseFactureService;
        private readonly IUtilizableExitAssignmentService _utilizableExitAssignmentService;
        private readonly IInventoryTransactionService _inventoryTransactionService;
        private readonly IWareReceiptService _wareReceiptService;
        private readonly IWareTransactionService _wareTransactionService;
        private readonly IFacturePreviousVersionService _facturePreviousVersionService;
        private readonly IDiscountGroupService _discountGroupService;
        private readonly IOnlineOrderService _onlineOrderService;

        /// <summary>
        /// Stores the injected services without null checks, so a missing service only shows up
        /// when a method that uses it runs. Several container-service parameters are accepted but
        /// not kept in fields.
        /// </summary>
        public UpdatedDataProviderService(ISettingControllerService settingControllerService, IControlCenterJobService controlCenterJobService, IWareService wareService, IWareCategoryService wareCategoryService, IDescriptionService descriptionService, IGiveFoodPlaceService giveFoodPlaceService, IMenuService menuService, LegacyInventory.Business.Shared.IInventoryService legacyInventoryService, BaseInventory.Business.Shared.IInventoryService baseInventoryService, IItemCategoryService legacyItemCategoryService, IInventoryItemCategoryService baseItemCategoryService, IItemService legacyItemService, IInventoryItemService baseItemService, IUnitService unitService, IUnitRelationService unitRelationService, IAccountService accountService, IUserService userService, IUserGroupService userGroupService, IMemberService memberService, IMemberKindService memberKindService, IMemberIntroductionMethodService memberIntroductionMethodService, IRegionService regionService, IDriverCategoryService driverCategoryService, IDriverService driverService, IBankPosService bankPosService, ICompanyCardService companyCardService, IFactureService factureService, IFactureContainerService factureContainerService, IFactureContainerDescriptionService factureContainerDescriptionService, ICostFactureService costFactureService, ICostFactureContainerItemService costFactureContainerItemService, ICostFactureContainerWareService costFactureContainerWareService, IExitAssignmentService exitAssignmentService, IExitAssignmentContainerService exitAssignmentContainerService, IPurchaseFactureService purchaseFactureService, IPurchaseFactureContainerService purchaseFactureContainerService, IReturnPurchaseFactureService returnPurchaseFactureService, IReturnPurchaseFactureContainerService returnPurchaseFactureContainerService, IUtilizableExitAssignmentService utilizableExitAssignmentService, IUtilizableExitAssignmentContainerService utilizableExitAssignmentContainerService, IInventoryTransactionService inventoryTransactionService, IWareReceiptService wareReceiptService, IWareTransactionService wareTransactionService, IFacturePreviousVersionService facturePreviousVersionService, IDiscountGroupService discountGroupService, IOnlineOrderService onlineOrderService)
        {
            _settingControllerService = settingControllerService;
            _controlCenterJobService = controlCenterJobService;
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
            _costFactureService = costFactureService;
            _exitAssignmentService = exitAssignmentService;
            _purchaseFactureService = purchaseFactureService;
            _returnPurchaseFactureService = returnPurchaseFactureService;
            _utilizableExitAssignmentService = utilizableExitAssignmentService;
            _inventoryTransactionService = inventoryTransactionService;
            _wareReceiptService = wareReceiptService;
            _wareTransactionService = wareTransactionService;
            _facturePreviousVersionService = facturePreviousVersionService;
            _discountGroupService = discountGroupService;
            _onlineOrderService = onlineOrderService;
        }

        #region UpdatedDataProvider Provider

        /// <summary>
        /// Returns the job to process next, or null when client settings have not arrived yet or
        /// the queue is empty. serverCount is the number of servers whose jobs share this queue and
        /// bounds how many other servers are probed.
        /// </summary>
        public UpdatedData GetNextUpdatedData(int serverCount)
        {
            // Until the client settings have been received, no job is handed out; callers get the
            // same null as for an empty queue.
            if (!_settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived)
            {
                return null;
            }
            // Takes the job with the lowest Id and loads its ControlCenterMessage with it, because
            // the message type and ForeignId for the result are read from that message.
            var nextControlCenterJob = _controlCenterJobService.GetFirstByOrder(j => j.Id, new[] { "ControlCenterMessage" });
            // Collects the servers whose head job has already failed, so that later queries leave
            // out those servers' jobs.
            List<int> serverErrorIds = new List<int>();
            if (nextControlCenterJob != null)
            {
                // The rotation only applies when the head job has failed before and there is
                // another server to try. With serverCount of 1, or a job with no LastTryDate,
                // control goes straight to the fallback below and the head job is returned.
                if (nextControlCenterJob.LastTryDate != null && serverCount > 1)
                {
                    serverErrorIds.Add(nextControlCenterJob.ServerId);
                    // Five-minute cooldown. If the head job last failed at 10:00 and it is now
                    // 10:06, 6 > 5 and it is retried at once; at 10:03 it is passed over for now.
                    if ((DateTime.Now - nextControlCenterJob.LastTryDate).Value.TotalMinutes > 5)
                    {
                        return new UpdatedData((UpdatedDataType)nextControlCenterJob.ControlCenterMessage.MessageTypeId, nextControlCenterJob.ControlCenterMessage.ForeignId, nextControlCenterJob.Id, nextControlCenterJob.ServerId);
                    }
                    else
                    {
                        // Probes at most serverCount - 1 further jobs, each from a server not yet
                        // in serverErrorIds. With 3 servers: the head job on server 1 failed 2
                        // minutes ago, giving {1}. The first probe finds the lowest-Id job on any
                        // other server, say server 2. If that job never failed, it is returned. If
                        // it failed 1 minute ago, 2 is added and the second probe excludes {1, 2}.
                        for (var i = 0; i < serverCount - 1; i++)
                        {
                            // The filter lambda captures serverErrorIds itself, so each probe sees
                            // the servers added in earlier passes.
                            var controlCenterJob = _controlCenterJobService.GetFirstByOrder(j => j.Id, j => !serverErrorIds.Contains(j.ServerId), new[] { "ControlCenterMessage" });
                            if (controlCenterJob == null)
                            {
                                // No jobs remain on servers outside the list, so probing stops and
                                // the fallback below applies.
                                break;
                            }
                            // A job that failed before is skipped unless its cooldown has passed.
                            // Its server is still added so the next probe moves on to yet another
                            // server.
                            if (controlCenterJob.LastTryDate != null)
                            {
                                serverErrorIds.Add(controlCenterJob.ServerId);
                                if ((DateTime.Now - controlCenterJob.LastTryDate).Value.TotalMinutes > 5)
                                {
                                    return new UpdatedData((UpdatedDataType)controlCenterJob.ControlCenterMessage.MessageTypeId, controlCenterJob.ControlCenterMessage.ForeignId, controlCenterJob.Id, controlCenterJob.ServerId);
                                }
                            }
                            else
                            {
                                // A job that has never failed is returned immediately, ahead of
                                // the cooling-down head job.
                                return new UpdatedData((UpdatedDataType)controlCenterJob.ControlCenterMessage.MessageTypeId, controlCenterJob.ControlCenterMessage.ForeignId, controlCenterJob.Id, controlCenterJob.ServerId);
                            }
                        }
                    }
                }
                // Fallback, reached when the head job never failed, when there is only one server,
                // or when every probe found nothing or only jobs still inside their cooldown. In
                // the last case the head job is returned even though it failed less than five
                // minutes ago.
                return new UpdatedData((UpdatedDataType)nextControlCenterJob.ControlCenterMessage.MessageTypeId, nextControlCenterJob.ControlCenterMessage.ForeignId, nextControlCenterJob.Id, nextControlCenterJob.ServerId);
            }
            // An empty job table yields null.
            return null;
        }

        /// <summary>
        /// Removes the job with the given Id. An Id that matches no job is ignored without error.
        /// </summary>
        public void DeleteUpdatedData(int messageId)
        {
            // messageId is compared with the job's own Id, the same value GetNextUpdatedData puts
            // into UpdatedData, not with the ControlCenterMessage id.
            var controlCenterJob = _controlCenterJobService.GetSingle(m => m.Id == messageId);
            if (controlCenterJob != null)
            {
                _controlCenterJobService.Delete(controlCenterJob);
            }
        }

        /// <summary>
        /// Records a failed attempt on the job instead of removing it, so the job stays queued and
        /// GetNextUpdatedData will pick it up again later. An unknown Id is ignored.
        /// </summary>
        public void LogUpdateError(int messageId, string errorMessage)
        {
            var controlCenterJob = _controlCenterJobService.GetSingle(m => m.Id == messageId);
            if (controlCenterJob != null)
            {
                controlCenterJob.TryCount += 1;
                // This timestamp drives the five-minute cooldown and the server rotation in
                // GetNextUpdatedData; without it a failing job would be returned again straight
                // away.
                controlCenterJob.LastTryDate = DateTime.Now;
                // Keeps at most the first 2000 characters: a 3500-character message is cut to
                // 2000, and a 120-character one is stored whole. errorMessage must not be null,
                // because Length and Substring are called on it.
                controlCenterJob.ErrorMessage = errorMessage.Substring(0, Math.Min(2000, errorMessage.Length));
                // Persists the incremented TryCount, the new LastTryDate and the truncated message
                // together in one edit.
                _controlCenterJobService.Edit(controlCenterJob);
            }
        }

        #endregion

        /// <summary>
        /// Loads the order together with its details and each detail's descriptions, so the nested
        /// collections are there for the mapper to copy.
        /// </summary>
        public OnlineOrderDto GetOnlineOrder(int id)
        {
            return Mapper.Map<OnlineOrderDto>(_onlineOrderService.GetSingle(e => e.Id == id, "OnlineOrderDetails.OnlineOrderDetailDescriptions"));
        }

        /// <summary>
        /// Looks the row up by primary key and maps it. No include paths are passed here, unlike
        /// the getters that load child collections.
        /// </summary>
        public WareDto GetWare(int id)
        {
            return Mapper.Map<WareDto>(_wareService.GetSingle(e => e.Id == id));
        }

        public WareCategoryDto GetWareCategory(int id)
        {
            return Mapper.Map<WareCategoryDto>(_wareCategoryService.GetSingle(e => e.Id == id));
        }

        public DescriptionDto GetDescription(int id)
        {
            return Mapper.Map<DescriptionDto>(_descriptionService.GetSingle(e => e.Id == id));
        }

        public MenuDto GetMenu(int id)
        {
            // Loads MenuContainers along with the menu so that the mapped MenuDto can carry them.
            return Mapper.Map<MenuDto>(_menuService.GetSingle(e => e.Id == id, "MenuContainers"));
        }

        public GiveFoodPlaceDto GetGiveFoodPlace(int id)
        {
            return Mapper.Map<GiveFoodPlaceDto>(_giveFoodPlaceService.GetSingle(e => e.Id == id));
        }

        /// <summary>
        /// Builds the DTO by hand from two stores: the legacy inventory found by id, and the base
        /// inventory it points to through BaseInventoryId. Returns null when the legacy inventory
        /// does not exist.
        /// </summary>
        public InventoryDto GetInventory(int id)
        {
            var legacyInventory = _legacyInventoryService.GetSingle(i => i.Id == id);
            if (legacyInventory == null)
            {
                return null;
            }
            // The referenced base inventory has to exist, because its fields are read below
            // without a null check.
            var baseInventory = _baseInventoryService.GetSingle(i => i.Id == legacyInventory.BaseInventoryId);

            // The Base-prefixed fields and BaseInventoryId come from the base record; Id, Name,
            // Descriptions, AccountId, IsUtilizable and StoreKeeperName come from the legacy
            // record.
            return new InventoryDto()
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

        }

        /// <summary>
        /// Same join as GetInventory: the legacy category by id, then its base category through
        /// InventoryItemCategoryId, with null only when the legacy category is missing.
        /// </summary>
        public ItemCategoryDto GetItemCategory(int id)
        {
            var legacyItemCategory = _legacyItemCategoryService.GetSingle(i => i.Id == id);
            if (legacyItemCategory == null)
            {
                return null;
            }
            var baseItemCategory = _baseItemCategoryService.GetSingle(i => i.Id == legacyItemCategory.InventoryItemCategoryId);
            // Code, ParentId and the InventoryItemCategory fields are taken from the base
            // category; Name and IsUtilizable come from the legacy one.
            return new ItemCategoryDto()
            {
                Id = legacyItemCategory.Id,
                InventoryItemCategoryCode = baseItemCategory.Code,
                InventoryItemCategoryId = baseItemCategory.Id,
                InventoryItemCategoryName = baseItemCategory.Name,
                InventoryItemCategoryParentId = baseItemCategory.ParentId,
                IsUtilizable = legacyItemCategory.IsUtilizable,
                Name = legacyItemCategory.Name
            };
        }

        /// <summary>
        /// Joins the legacy item with its base inventory item through InventoryItemId and returns
        /// null when the legacy item is missing. The base item must exist, because it is
        /// dereferenced without a check.
        /// </summary>
        public ItemDto GetItem(int id)
        {
            var legacyItem = _legacyItemService.GetSingle(i => i.Id == id);
            if (legacyItem == null)
            {
                return null;
            }
            var baseItem = _baseItemService.GetSingle(i => i.Id == legacyItem.InventoryItemId);
            // Two category ids come from different records: InventoryItemCategoryId is the base
            // item's CategoryId, while ItemCategoryId is the legacy item's own category.
            // BaseInventoryId is also taken from the legacy item, not from the base item.
            return new ItemDto()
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
                SecondaryUnitId = legacyItem.SecondaryUnitId
            };
        }

        public UnitDto GetUnit(int id)
        {
            return Mapper.Map<UnitDto>(_unitService.GetSingle(e => e.Id == id));
        }

        public UnitRelationDto GetUnitRelation(int id)
        {
            return Mapper.Map<UnitRelationDto>(_unitRelationService.GetSingle(e => e.Id == id));
        }

        public AccountDto GetAccount(int id)
        {
            return Mapper.Map<AccountDto>(_accountService.GetSingle(e => e.Id == id));
        }

        public UserDto GetUser(int id)
        {
            return Mapper.Map<UserDto>(_userService.GetSingle(e => e.Id == id));
        }

        public UserGroupDto GetUserGroup(int id)
        {
            return Mapper.Map<UserGroupDto>(_userGroupService.GetSingle(e => e.Id == id));
        }

        public FactureDto GetFacture(int id)
        {
            // Includes the containers and each container's descriptions in a single include path,
            // so the whole facture tree is loaded for mapping.
            return Mapper.Map<FactureDto>(_factureService.GetSingle(e => e.Id == id, "FactureContainers.FactureContainerDescriptions"));
        }

        public FacturePreviousVersionDto GetFacturePreviousVersion(int id)
        {
            // Loads the stored container versions with the previous-version record so they are
            // mapped together.
            return Mapper.Map<FacturePreviousVersionDto>(_facturePreviousVersionService.GetSingle(f => f.Id == id, "FactureContainerLastVersions"));
        }

        public MemberDto GetMember(int id)
        {
            return Mapper.Map<MemberDto>(_memberService.GetSingle(e => e.Id == id));
        }

        public MemberKindDto GetMemberKind(int id)
        {
            return Mapper.Map<MemberKindDto>(_memberKindService.GetSingle(e => e.Id == id));
        }

        public MemberIntroductionMethodDto GetMemberIntroductionMethod(int id)
        {
            return Mapper.Map<MemberIntroductionMethodDto>(_memberIntroductionMethodService.GetSingle(e => e.Id == id));
        }

        public RegionDto GetRegion(int id)
        {
            return Mapper.Map<RegionDto>(_regionService.GetSingle(e => e.Id == id));
        }

        public DriverDto GetDriver(int id)
        {
            // Uses GetSingleFactureOutput instead of GetSingle, so the query behind this getter
            // differs from the plain lookups around it.
            return Mapper.Map<DriverDto>(_driverService.GetSingleFactureOutput(e => e.Id == id));
        }

        public DriverCategoryDto GetDriverCategory(int id)
        {
            // Likewise uses GetSingleFactureOutputKind rather than GetSingle.
            return Mapper.Map<DriverCategoryDto>(_driverCategoryService.GetSingleFactureOutputKind(e => e.Id == id));
        }

        public BankPosDto GetBankPos(int id)
        {
            return Mapper.Map<BankPosDto>(_bankPosService.GetSingle(e => e.Id == id));
        }

        public CompanyCardDto GetCompanyCard(int id)
        {
            return Mapper.Map<CompanyCardDto>(_companyCardService.GetSingle(e => e.Id == id));
        }

        public PurchaseFactureDto GetPurchaseFacture(int id)
        {
            // Includes the purchase facture's containers so that the lines come back with the
            // header.
            return Mapper.Map<PurchaseFactureDto>(_purchaseFactureService.GetSingle(e => e.Id == id, "PurchaseFactureContainers"));
        }

        public ReturnPurchaseFactureDto GetReturnPurchaseFacture(int id)
        {
            // Includes the return purchase facture's containers so that the lines come back with
            // the header.
            return Mapper.Map<ReturnPurchaseFactureDto>(_returnPurchaseFactureService.GetSingle(e => e.Id == id, "ReturnPurchaseFactureContainers"));
        }

        public ExitAssignmentDto GetExitAssignment(int id)
        {
            // Includes the exit assignment's containers so that the lines come back with the
            // header.
            return Mapper.Map<ExitAssignmentDto>(_exitAssignmentService.GetSingle(e => e.Id == id, "ExitAssignmentContainers"));
        }

        public CostFactureDto GetCostFacture(int id)
        {
            // Passes two include paths, items and wares, so both kinds of container line are
            // loaded with the cost facture.
            return Mapper.Map<CostFactureDto>(_costFactureService.GetSingle(e => e.Id == id, "CostFactureContainerItems", "CostFactureContainerWares"));
        }

        public UtilizableExitAssignmentDto GetUtilizableExitAssignment(int id)
        {
            // Includes the utilizable exit assignment's containers so that the lines come back
            // with the header.
            return Mapper.Map<UtilizableExitAssignmentDto>(_utilizableExitAssignmentService.GetSingle(e => e.Id == id, "UtilizableExitAssignmentContainers"));
        }

        public InventoryTransactionDto GetInventoryTransaction(int id)
        {
            return Mapper.Map<InventoryTransactionDto>(_inventoryTransactionService.GetSingle(e => e.Id == id));
        }

        public WareReceiptDto GetWareReceipt(int id)
        {
            // Includes the receipt's containers so that the receipt lines are mapped along with
            // it.
            return Mapper.Map<WareReceiptDto>(_wareReceiptService.GetSingle(wr => wr.Id == id, "WareReceiptContainers"));
        }

        public WareTransactionDto GetWareTransaction(int id)
        {
            return Mapper.Map<WareTransactionDto>(_wareTransactionService.GetSingle(wt => wt.Id == id));
        }

        /// <summary>
        /// Plain lookup by id with no included children, mapped to DiscountGroupDto.
        /// </summary>
        public DiscountGroupDto GetDiscountGroup(int id)
        {
            return Mapper.Map<DiscountGroupDto>(_discountGroupService.GetSingle(dg => dg.Id == id));
        }
    }
}
