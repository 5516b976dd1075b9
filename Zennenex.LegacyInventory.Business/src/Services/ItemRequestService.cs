/*
 * Manages item requests: it sets serial numbers on add, keeps a request's container rows in step
 * with a given list, and moves the request through its status values. It also turns a delivered
 * request into a purchase facture. CreatePurchaseFacture reads the request with its containers and
 * items and writes a facture with matching rows. It then posts the facture's inventory
 * transactions and accounting articles, marks the request Done and logs a message.
 */
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class ItemRequestService : GenericEntityService<ItemRequest, IItemRequestRepository>, IItemRequestService
    {
        ISettingControllerService _settingControllerService;
        IItemRequestMessageService _requestMessageService;
        IPurchaseFactureService _purchaseFactureService;
        IFinancialYearService _financialYearService;
        IItemRequestContainerService _itemRequestContainerService;

        public ItemRequestService(IItemRequestRepository repository, IItemRequestMessageService requestMessageService, 
            IPurchaseFactureService purchaseFactureService, IFinancialYearService financialYearService, 
            ISettingControllerService settingControllerService, IItemRequestContainerService itemRequestContainerService)
            : base(repository)
        {
            _requestMessageService = requestMessageService;
            _purchaseFactureService = purchaseFactureService;
            _financialYearService = financialYearService;
            _settingControllerService = settingControllerService;
            _itemRequestContainerService = itemRequestContainerService;
        }

        public override ItemRequest Add(ItemRequest entity)
        {
            // A serial number is generated only when BranchId is null, and
            // IsRequestedFromCentralOffice selects the sequence. Requests with a branch keep the
            // SerialNumber they already carry.
            if (!entity.BranchId.HasValue)
                entity.SerialNumber = _repository.GetNewSerialNumber(entity.IsRequestedFromCentralOffice);
            return base.Add(entity);
        }

        public List<ItemRequestContainer> GetItemRequestContainerItems(int id, params string[] includePathes)
        {
            return _itemRequestContainerService.GetMany(i => i.ItemRequestId == id, includePathes);
        }
        /// <summary>
        /// Makes the stored containers of request id match the given list, keyed by ItemId.
        /// Example: if A and B are stored and B and C are given, A's row is deleted, B is edited
        /// using the stored Id, and C is added. Every saved container gets ItemRequestId set to id.
        /// </summary>
        public void UpdateItemRequestContainers(int id, List<ItemRequestContainer> containers)
        {
            var oldContainers = _itemRequestContainerService.GetMany(i => i.ItemRequestId == id);
            // This is a lazy filter over the list already loaded. Deleting through the service
            // does not change oldContainers, so the loop's enumeration is not disturbed.
            var removeNeeded = oldContainers.Where(i => !containers.Any(c => c.ItemId == i.ItemId));
            foreach (var item in removeNeeded)
            {
                _itemRequestContainerService.Delete(item);
            }
            foreach (var item in containers)
            {
                // Two given entries with the same ItemId take the same path. Both are added if no
                // row is stored, or both are saved as edits of the one stored row.
                var old = oldContainers.Where(i => i.ItemId == item.ItemId).FirstOrDefault();
                if (old == null)
                {
                    item.ItemRequestId = id;
                    _itemRequestContainerService.Add(item);
                }
                else
                {
                    item.Id = old.Id;
                    item.ItemRequestId = id;
                    _itemRequestContainerService.Edit(item);
                }
            }
        }

        public void SetStatusAsReadyToSend(int id)
        {
            // Records a RequestReadyForSend message first, then sets the request to ReadyToSend
            // and stamps ReadyToSendDate with local time.
            var message = new ItemRequestMessage { ItemRequestId = id, CreateDate = DateTime.Now, MessageTypeId = (int)ItemRequestMessageTypes.RequestReadyForSend };
            _requestMessageService.Add(message);
            var r = _repository.GetSingle(i => i.Id == id);
            r.Status = ItemRequestStatusTypes.ReadyToSend;
            r.ReadyToSendDate = DateTime.Now;
            _repository.Edit(r);
        }
        /// <summary>
        /// Each setter loads the request by id, sets Status and possibly a date, then saves through
        /// the repository. WaitingForDelivery and AcceptedAtCentralOffice both write AcceptDate,
        /// and AcceptedAtFactory writes no date.
        /// </summary>
        public void SetStatusAsSent(int id)
        {
            var r = _repository.GetSingle(i => i.Id == id);
            r.Status = ItemRequestStatusTypes.Sent;
            r.SendDate = DateTime.Now;
            _repository.Edit(r);
        }
        public void SetStatusAsWaitingForDelivery(int id)
        {
            var r = _repository.GetSingle(i => i.Id == id);
            r.Status = ItemRequestStatusTypes.WaitingForDelivery;
            r.AcceptDate = DateTime.Now;
            _repository.Edit(r);
        }
        public void SetStatusAsAcceptedAtCentralOffice(int id)
        {
            var r = _repository.GetSingle(i => i.Id == id);
            r.Status = ItemRequestStatusTypes.AcceptedAtCentralOffice;
            r.AcceptDate = DateTime.Now;
            _repository.Edit(r);
        }
        public void SetStatusAsAcceptedAtFactory(int id)
        {
            var r = _repository.GetSingle(i => i.Id == id);
            r.Status = ItemRequestStatusTypes.AcceptedAtFactory;
            _repository.Edit(r);
        }

        public List<ItemRequest> GetPendingItemRequests()
        {
            // StatusTypeId is compared as an int against the Sent value.
            return _repository.GetMany(i => i.StatusTypeId == (int)ItemRequestStatusTypes.Sent);
        }
        /// <summary>
        /// Stores the caller's date, not the current time.
        /// </summary>
        public void SetLastCheckStatusDate(int id, DateTime date)
        {
            var r = _repository.GetSingle(i => i.Id == id);
            r.LastStatusCheckDate = date;
            _repository.Edit(r);
        }

        public void CreatePurchaseFacture(int id, int sellerAccountId, DateTime deliverDate)
        {
            // The include path loads each container's Item, and the loop below reads
            // BaseInventoryId from it.
            var request = _repository.GetSingle(i => i.Id == id, "ItemRequestContainers.Item");
            string descriptions = "";
            int financialYearId = 0;
            int serialNumber = 0;
            // The description embeds the request's serial number and description. Whether the
            // request came from the central office chooses the wording.
            if (request.IsRequestedFromCentralOffice)
                descriptions = string.Format("بابت درخواست تامین مواد اولیه از دفتر مرکزی شماره {0} - {1}", 
                request.SerialNumber, request.Descriptions);
            else
                descriptions = string.Format("بابت درخواست خرید مواد اولیه شماره {0} - {1}", request.SerialNumber, request.Descriptions);
            financialYearId = _financialYearService.GetActiveFinancialYear().Id;
            // The facture is numbered within the active financial year.
            serialNumber = _purchaseFactureService.GetNewSerialNumber(financialYearId);
            var purchaseFacture = new PurchaseFacture
            {
                Date = deliverDate,
                Descriptions = descriptions,
                DiscountPrice = 0,
                FinancialYearId = financialYearId,
                OwnerUserId = _settingControllerService.CurrentSession.ActiveUser.Id,
                SellerAccountId = sellerAccountId,
                SerialNumber = serialNumber
            };
            _purchaseFactureService.Add(purchaseFacture);
            var containers = new List<PurchaseFactureContainer>();
            int counter = 1;
            foreach (var item in request.ItemRequestContainers)
            {
                // The global unit setting decides where DeliveredQuantity goes. With
                // PrimaryUnitType it goes to PrimaryQuantity cast to int, which drops any fraction
                // (2.7 becomes 2). With SecondaryUnitType it goes to SecondaryQuantity unchanged.
                // Any other setting leaves both at 0. RowNumber starts at 1.
                var cont = new PurchaseFactureContainer
                {
                    Descriptions = "",
                    DiscountPrice = 0,
                    InventoryId = item.Item.BaseInventoryId,
                    ItemId = item.ItemId,
                    PrimaryQuantity = _settingControllerService.GlobalSettings.ItemRequestContainerUnitType == 
                        POS.Model.SettingController.EntityModels.ItemUnitType.PrimaryUnitType ? (int)item.DeliveredQuantity : 0,
                    SecondaryQuantity = _settingControllerService.GlobalSettings.ItemRequestContainerUnitType == 
                        POS.Model.SettingController.EntityModels.ItemUnitType.SecondaryUnitType ? item.DeliveredQuantity : 0,
                    PrimaryUnitPrice = item.UnitPrice,
                    RowNumber = counter++
                };
                containers.Add(cont);
            }
            // These calls use purchaseFacture.Id, so they must follow the Add above. Rows are
            // saved first, then inventory transactions, then accounting articles.
            _purchaseFactureService.UpdateContainers(purchaseFacture.Id, containers);
            _purchaseFactureService.AddInventoryTransactions(purchaseFacture.Id);
            _purchaseFactureService.SaveAccountingArticles(purchaseFacture.Id, true, 0);
            request.Status = ItemRequestStatusTypes.Done;
            request.DeliverDate = deliverDate;
            // Saves through this service's Edit, unlike the status setters, which call the
            // repository directly.
            Edit(request);
            var message = new ItemRequestMessage
            {
                CreateDate = DateTime.Now,
                ItemRequestId = request.Id,
                MessageType = ItemRequestMessageTypes.PurchaseFacture
            };
            _requestMessageService.Add(message);
        }
    }
}
