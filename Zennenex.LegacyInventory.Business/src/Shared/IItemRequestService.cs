/*
 * Item-request service that covers the request's container lines, a set of status setters, support
 * for polling pending requests and conversion into a purchase facture.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;

namespace Zennenex.LegacyInventory.Business.Shared
{
    public interface IItemRequestService : IEntityService<ItemRequest>
    {
        List<ItemRequestContainer> GetItemRequestContainerItems(int id, params string[] includePathes);
        void UpdateItemRequestContainers(int id, List<ItemRequestContainer> items);
        void SetStatusAsReadyToSend(int id);
        void SetStatusAsSent(int id);
        void SetStatusAsWaitingForDelivery(int id);
        void SetStatusAsAcceptedAtCentralOffice(int id);
        void SetStatusAsAcceptedAtFactory(int id);
        /// <summary>
        /// GetPendingItemRequests and SetLastCheckStatusDate let a caller list open requests and
        /// record a check date for each one.
        /// </summary>
        List<ItemRequest> GetPendingItemRequests();
        void SetLastCheckStatusDate(int id, DateTime date);
        void CreatePurchaseFacture(int id, int sellerAccountId, DateTime deliverDate);
    }
}
