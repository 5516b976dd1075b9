/*
 * Implements IOnlineClient for kiosk orders without any platform traffic. Every action method
 * returns without doing anything, IsConnected always reports true and GetCausesOfReject returns a
 * new empty list. No code in this class raises the four declared events, so no order or message
 * notifications come from it.
 */
using System;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Lorviro.Models;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Services
{
    internal class KioskClient : IOnlineClient
    {
        public event EventHandler<EventArgs> ConnectionStatusChanged;
        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;
        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;
        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;

        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
        }
        public void ActivateWare(int wareId, OnlineService onlineService)
        {
        }
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {
        }
        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
        }
        /// <summary>
        /// Always a new empty list, so reject dialogs offer no platform causes for kiosk orders.
        /// </summary>
        public List<OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            return new List<OnlineCauseOfReject>();
        }
        /// <summary>
        /// Always true, without any check, so the kiosk channel never appears disconnected.
        /// </summary>
        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            return true;
        }
        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
        }
        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
        }
        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
        }
        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
        }
        public void StartConnection(OnlineService onlineService)
        {
        }
        /// <summary>
        /// Nothing is sent, because the kiosk keeps no remote menu to update.
        /// </summary>
        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
        }
    }
}
