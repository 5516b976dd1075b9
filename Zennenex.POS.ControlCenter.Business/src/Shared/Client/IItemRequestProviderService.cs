/*
 * Declares a message-style contract for item requests: GetNextMessage returns one
 * ItemRequestMessage, and DeleteMessage and LogUpdateError act on it by message id. The other
 * methods read or move an item request by its own id.
 */
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IItemRequestProviderService
    {
        ItemRequestMessage GetNextMessage();

        void DeleteMessage(int messageId);

        void LogUpdateError(int messageId, string errorMessage);

        ItemRequestDto GetItemRequest(int id);

        void SetItemRequestAsSent(int id);

        /// <summary>
        /// Of the status changes, only this one carries container DTOs along with the id.
        /// </summary>
        void SetItemRequestAsAcceptedWaitingForDelivery(int id,List<ItemRequestContainerDto> containers);

        void SetItemRequestAsAcceptedAtCentralOffice(int id);

        List<ItemRequest> GetPendingItemRequests();
        void UpdateCheckStatusData(int id);
    }
}
