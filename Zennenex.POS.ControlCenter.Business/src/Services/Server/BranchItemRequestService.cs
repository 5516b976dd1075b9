/*
 * Stores and tracks item requests sent from branches. Each method except AddItemRequest finds a
 * request by the pair of branch id and the branch's own request id (BranchEntityId), so it relies
 * on AddItemRequest having stored that pair. Status moves from Received on arrival, through
 * WaitingForDelivery, to ReceivedToGoal by separate calls. Containers can be read back as DTOs or
 * updated through the item request service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Security.Business.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    public class BranchItemRequestService : IBranchItemRequestService
    {
        private IItemRequestService _itemRequestService;
        private IItemService _itemService;
        private IUserService _userService;

        public BranchItemRequestService(IItemRequestService itemRequestService,
            IItemService itemService,
            IUserService userService)
        {
            _itemRequestService = itemRequestService;
            _itemService = itemService;
            _userService = userService;
        }

        /// <summary>
        /// Maps the branch DTO and rewrites its branch-local references. BranchEntityId keeps the
        /// branch's request id, and OwnerUserId is replaced with the server id of the user synced
        /// from that branch. Every container starts with AcceptedQuantity equal to
        /// RequestedQuantity. Requests from the central office also get each item's primary unit
        /// price, or 0 when it has none; when the item is not found, the container keeps the mapped
        /// price.
        /// </summary>
        public void AddItemRequest(int branchId, ItemRequestDto itemRequest)
        {
            var requestUser = _userService.GetSingle(u => u.BranchId == branchId && u.BranchEntityId == itemRequest.OwnerUserId);
            var newItemRequest = Mapper.Map<ItemRequestDto, ItemRequest>(itemRequest);
            newItemRequest.BranchId = branchId;
            newItemRequest.BranchEntityId = itemRequest.Id;
            newItemRequest.OwnerUserId = requestUser.Id;
            newItemRequest.Status = ItemRequestStatusTypes.Received;

            foreach (var container in newItemRequest.ItemRequestContainers)
            {
                container.AcceptedQuantity = container.RequestedQuantity;
                if (itemRequest.IsRequestedFromCentralOffice)
                {
                    var containerItem = _itemService.GetSingle(i => i.Id == container.ItemId);
                    if (containerItem != null) container.UnitPrice = containerItem.PrimaryUnitPrice.GetValueOrDefault();
                }
            }
            // The request is added first so that its server Id exists, and the containers are then
            // written under that Id.
            _itemRequestService.Add(newItemRequest);
            _itemRequestService.UpdateItemRequestContainers(newItemRequest.Id, newItemRequest.ItemRequestContainers.ToList());
        }

        /// <summary>
        /// Returns the raw StatusTypeId of the request found by branch id and branch request id.
        /// </summary>
        public int GetStatus(int branchId, int itemRequestId)
        {
            return _itemRequestService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == itemRequestId).StatusTypeId;
        }

        /// <summary>
        /// Sets the delivery date and the ReceivedToGoal status together in a single edit.
        /// </summary>
        public void SetDelivered(int branchId, int itemRequestId, DateTime deliveredDate)
        {
            var itemRequest = _itemRequestService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == itemRequestId);
            itemRequest.Status = ItemRequestStatusTypes.ReceivedToGoal;
            itemRequest.DeliverDate = deliveredDate;
            _itemRequestService.Edit(itemRequest);
        }

        /// <summary>
        /// Translates the branch request id to the server Id before reading containers, then maps
        /// each container to a DTO.
        /// </summary>
        public List<ItemRequestContainerDto> GetItemRequestContainers(int branchId, int itemRequestId)
        {
            var result = new List<ItemRequestContainerDto>();
            var itemRequest = _itemRequestService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == itemRequestId);
            var container = _itemRequestService.GetItemRequestContainerItems(itemRequest.Id);
            foreach (var c in container)
                result.Add(Mapper.Map<ItemRequestContainer, ItemRequestContainerDto>(c));
            return result;
        }

        public void SetWaitingForDelivery(int branchId, int itemRequestId)
        {
            var itemRequest = _itemRequestService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == itemRequestId);
            itemRequest.Status = ItemRequestStatusTypes.WaitingForDelivery;
            _itemRequestService.Edit(itemRequest);
        }

        /// <summary>
        /// Maps the incoming DTOs to entities and passes them to the item request service under the
        /// server request Id. How they combine with existing containers is decided by that service.
        /// </summary>
        public void UpdateItemRequestContainers(int branchId, int itemRequestId, List<ItemRequestContainerDto> containers)
        {
            var itemRequest = _itemRequestService.GetSingle(i => i.BranchId == branchId && i.BranchEntityId == itemRequestId);
            var entityContainers = new List<ItemRequestContainer>();
            foreach (var container in containers)
            {
                entityContainers.Add(Mapper.Map<ItemRequestContainerDto, ItemRequestContainer>(container));
            }
            _itemRequestService.UpdateItemRequestContainers(itemRequest.Id, entityContainers);
        }
    }
}
