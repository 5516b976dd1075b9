/*
 * Connects the item-request data services with a queue of ItemRequestMessage records. It reads
 * queued messages, removes them, and records failed send attempts on them. It also moves item
 * requests through their statuses. Accepting a request for delivery updates its containers and
 * status, then queues a SetWaitingForDelivery message that GetNextMessage can later return.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    public class ItemRequestProviderService : IItemRequestProviderService
    {
        private IItemRequestService _itemRequestService;
        private IItemRequestMessageService _itemRequestMessageService;

        public ItemRequestProviderService(IItemRequestMessageService itemRequestMessageService, IItemRequestService itemRequestService)
        {
            _itemRequestService = itemRequestService;
            _itemRequestMessageService = itemRequestMessageService;
        }

        public ItemRequestMessage GetNextMessage()
        {
            // Returns null when no message is stored. Which message comes first depends on the
            // order GetAll yields, because no sorting is applied here.
            return _itemRequestMessageService.GetAll().FirstOrDefault();
        }

        public void DeleteMessage(int messageId)
        {
            var message = _itemRequestMessageService.GetSingle(m => m.Id == messageId);
            // An unknown id is ignored rather than treated as an error, so deleting the same
            // message twice does no harm.
            if (message != null)
                _itemRequestMessageService.Delete(message);
        }

        public void LogUpdateError(int messageId, string errorMessage)
        {
            // Unlike DeleteMessage, there is no null check here, so messageId must name an
            // existing message.
            var message = _itemRequestMessageService.GetSingle(m => m.Id == messageId);
            message.IsSentSuccessfull = false;
            message.TryCount += 1;
            message.LastTryDate = DateTime.Now;
            // Stores at most 2000 characters. A 3500-character error keeps its first 2000, while a
            // 120-character one is stored whole.
            message.ErrorMessage = errorMessage.Substring(0, Math.Min(2000, errorMessage.Length));
            _itemRequestMessageService.Edit(message);
        }

        public ItemRequestDto GetItemRequest(int id)
        {
            return AutoMapper.Mapper.Map<ItemRequest, ItemRequestDto>(_itemRequestService.GetSingle(i => i.Id == id, "ItemRequestContainers"));
        }

        public List<ItemRequest> GetPendingItemRequests()
        {
            return _itemRequestService.GetPendingItemRequests();
        }

        public void SetItemRequestAsSent(int id)
        {
            _itemRequestService.SetStatusAsSent(id);
        }

        public void UpdateCheckStatusData(int id)
        {
            _itemRequestService.SetLastCheckStatusDate(id, DateTime.Now);
        }

        public void SetItemRequestAsAcceptedWaitingForDelivery(int id, List<ItemRequestContainerDto> containersDto)
        {
            var containers = new List<ItemRequestContainer>();
            foreach (var container in containersDto)
            {
                var mc = AutoMapper.Mapper.Map<ItemRequestContainer>(container);
                // Each container is recorded as delivered in the full accepted amount. For
                // example, an AcceptedQuantity of 12 gives a DeliveredQuantity of 12.
                mc.DeliveredQuantity = mc.AcceptedQuantity;
                containers.Add(mc);
            }
            _itemRequestService.UpdateItemRequestContainers(id, containers);
            _itemRequestService.SetStatusAsWaitingForDelivery(id);
            // The message is queued only after the containers and status are saved, so it
            // describes a request that is already waiting for delivery.
            var itemRequestMessage = new ItemRequestMessage()
            {
                ItemRequestId = id,
                MessageType = ItemRequestMessageTypes.SetWaitingForDelivery,
                CreateDate = DateTime.Now,
            };
            _itemRequestMessageService.Add(itemRequestMessage);
        }

        public void SetItemRequestAsAcceptedAtCentralOffice(int id)
        {
            _itemRequestService.SetStatusAsAcceptedAtCentralOffice(id);
        }
    }
}
