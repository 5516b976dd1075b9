/*
 * Declares per-branch operations on item requests: adding one, reading and advancing its status,
 * and reading or updating its list of containers.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.LegacyInventory.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Server
{
    public interface IBranchItemRequestService
    {
        void AddItemRequest(int branchId, ItemRequestDto itemRequest);

        /// <summary>
        /// Returns the status as a plain int. The two setters below move a request to waiting for
        /// delivery and to delivered.
        /// </summary>
        int GetStatus(int branchId, int itemRequestId);
        void SetWaitingForDelivery(int branchId, int itemRequestId);
        void SetDelivered(int branchId, int itemRequestId, DateTime deliveredDate);

        List<ItemRequestContainerDto> GetItemRequestContainers(int branchId, int itemRequestId);

        void UpdateItemRequestContainers(int branchId, int itemRequestId, List<ItemRequestContainerDto> containers);
    }
}
