/*
 * Contract for a client of an online ordering service. Its calls take an OnlineService and let
 * code open a connection, ask whether an interface is connected, move an order through picking,
 * accepting, rejecting and readiness, switch an item on or off, fetch the causes of rejection, and
 * push menu updates. New orders, accepted orders, connection changes and messages reach the caller
 * through the four events instead of return values.
 */
using System.Collections.Generic;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Lorviro.Models;

namespace Zennenex.POS.Online.Lorviro.Services
{
    public interface IOnlineClient
    {
        bool IsConnected(int interfaceId, OnlineService onlineService);
        void StartConnection(OnlineService onlineService);
        void PickOrder(int onlineOrderId, OnlineService onlineService);
        /// <summary>
        /// Prices and times are passed as ints, like the int amounts stored on OnlineOrder.
        /// </summary>
        void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService);
        void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService);
        /// <summary>
        /// This call and OrderIsReady take a facture id rather than an online order id, so they act
        /// on an order that already has a facture.
        /// </summary>
        void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService); 
        void OrderIsReady(int factureId, OnlineService onlineService);
        void ActivateWare(int wareId, OnlineService onlineService);
        void DeactivateWare(int wareId, OnlineService onlineService);
        void ContactUs(int interfaceId, OnlineService onlineService);
        /// <summary>
        /// Causes of rejection are fetched for one order and returned as entity objects, ready to
        /// supply the causeOfRejectId that the reject calls take.
        /// </summary>
        List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService);
        void UpdateMenu(int interfaceId, OnlineService onlineService);
        event System.EventHandler<OnlineOrderEventArgs> NewOrderReceived;
        event System.EventHandler<OnlineOrderEventArgs> NewOrderAccepted;
        event System.EventHandler<System.EventArgs> ConnectionStatusChanged;
        event System.EventHandler<MessageReceivedEventArgs> NewMessageReceived;
    }
}
