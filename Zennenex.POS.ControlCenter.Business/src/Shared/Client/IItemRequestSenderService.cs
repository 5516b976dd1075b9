/*
 * Declares item request calls that report plain results: AddItemRequest returns a bool, GetStatus
 * returns a bare int, and SetDelivered takes a delivered date plus containers.
 */
using Zennenex.POS.Model.LegacyInventory.DTO;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IItemRequestSenderService
    {

        bool AddItemRequest(ItemRequestDto entity);

        int GetStatus(int itemRequestId);

        bool SetWaitingForDelivery(int itemRequestId);

        bool SetDelivered(int itemRequestId, DateTime deliveredDate, List<ItemRequestContainerDto> containers);

        List<ItemRequestContainerDto> GetItemRequestContainers(int itemRequestId);
    }
}
