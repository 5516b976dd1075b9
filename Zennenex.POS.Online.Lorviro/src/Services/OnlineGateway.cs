/*
 * Routes online-order calls to one of three client objects and republishes the clients' events as
 * the gateway's own. Calls that carry an order id, a facture id or an interface id look up the
 * matching record in the OnlineService passed in. They read that record's interface type and
 * forward the call, with the same arguments, to the client for that type. The clients are built
 * and subscribed once, in the private constructor, which runs when Instance is first read.
 */
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Services
{
    /// <summary>
    /// Single entry point for online orders. It routes each call to the kiosk, Velrabex or Elefood
    /// client, chosen by the interface type of the order or interface. It also merges the events of
    /// all three clients into its own.
    /// </summary>
    public class OnlineGateway : IOnlineClient
    {
        /// <summary>
        /// Filled on the first read of Instance and never reset by this class, so every caller
        /// shares one gateway and one set of clients.
        /// </summary>
        private static IOnlineClient _instance;
        private IOnlineClient _velrabexClient;
        private IOnlineClient _elefoodClient;
        private IOnlineClient _kioskClient;
        /// <summary>
        /// Only guards StartConnection against restarting the kiosk and Elefood clients. It says
        /// nothing about live connection state, which IsConnected asks the clients for instead.
        /// </summary>
        private bool _isConnected;
        public static IOnlineClient Instance { get { return _instance ?? (_instance = new OnlineGateway()); } }

        public event EventHandler<EventArgs> ConnectionStatusChanged;

        public event EventHandler<OnlineOrderEventArgs> NewOrderAccepted;

        public event EventHandler<OnlineOrderEventArgs> NewOrderReceived;

        public event EventHandler<MessageReceivedEventArgs> NewMessageReceived;

        #region Constructor
        private OnlineGateway()
        {
            _velrabexClient = new VelrabexClient();
            // All three clients share these handlers, and each handler ignores the sender.
            // Subscribers to the gateway therefore always see the gateway as sender, never the
            // client that raised the event.
            _velrabexClient.ConnectionStatusChanged += client_ConnectionStatusChanged;
            _velrabexClient.NewOrderReceived += client_NewOrderReceived;
            _velrabexClient.NewOrderAccepted += client_NewOrderAccepted;
            // Only Velrabex is hooked to NewMessageReceived, so the gateway raises that event for
            // Velrabex messages only.
            _velrabexClient.NewMessageReceived += client_NewMessageReceived;
            
            _elefoodClient = new ElefoodClient();
            _elefoodClient.ConnectionStatusChanged += client_ConnectionStatusChanged;
            _elefoodClient.NewOrderReceived += client_NewOrderReceived;
            _elefoodClient.NewOrderAccepted += client_NewOrderAccepted;
            
            _kioskClient = new KioskClient();
            _kioskClient.ConnectionStatusChanged += client_ConnectionStatusChanged;
            _kioskClient.NewOrderReceived += client_NewOrderReceived;
            _kioskClient.NewOrderAccepted += client_NewOrderAccepted;
        }
        #endregion
        public void AcceptOrder(int onlineOrderId, int regionId, int deliveryPrice, int totalPrice, int preparationTime, int deliveryTime, OnlineService onlineService)
        {
            // The order must already be in onlineService.OnlineOrders, because the client is
            // picked from that order's interface type and not from the service.
            var client = getClientByOrderId(onlineOrderId, onlineService);
            client.AcceptOrder(onlineOrderId, regionId, deliveryPrice, totalPrice, preparationTime, deliveryTime, onlineService);
        }

        public List<Models.OnlineCauseOfReject> GetCausesOfReject(int onlineOrderId, OnlineService onlineService)
        {
            var client = getClientByOrderId(onlineOrderId, onlineService);
            return client.GetCausesOfReject(onlineOrderId, onlineService);
        }

        public bool IsConnected(int interfaceId, OnlineService onlineService)
        {
            var client = getClientByInterfaceId(interfaceId, onlineService);
            return client.IsConnected(interfaceId, onlineService);
        }

        public void OrderIsReady(int factureId, OnlineService onlineService)
        {
            // Facture-based calls match the order by FactureId instead of Id. List.Find returns
            // the first order with that facture id, if several share it.
            var client = getClientByFactureId(factureId, onlineService);
            client.OrderIsReady(factureId, onlineService);
        }

        public void PickOrder(int onlineOrderId, OnlineService onlineService)
        {
            var client = getClientByOrderId(onlineOrderId, onlineService);
            client.PickOrder(onlineOrderId, onlineService);
        }

        public void RejectOrder(int onlineOrderId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var client = getClientByOrderId(onlineOrderId, onlineService);
            client.RejectOrder(onlineOrderId, causeOfRejectId, comment, onlineService);
        }
        public void RejectAcceptedOrder(int factureId, int causeOfRejectId, string comment, OnlineService onlineService)
        {
            var client = getClientByFactureId(factureId, onlineService);
            client.RejectAcceptedOrder(factureId, causeOfRejectId, comment, onlineService);
        }

        /// <summary>
        /// The Velrabex client is started on every call. The kiosk and Elefood clients are started
        /// only on the first call, because _isConnected is set once and never cleared.
        /// </summary>
        public void StartConnection(OnlineService onlineService)
        {
            // This call sits before the guard, so the Velrabex client is started again on every
            // StartConnection.
            _velrabexClient.StartConnection(onlineService);
            if (_isConnected)
                return;
            _kioskClient.StartConnection(onlineService);
            _elefoodClient.StartConnection(onlineService);
            // Set only after both start calls return. If either throws, the flag stays false, and
            // the next StartConnection tries the kiosk and Elefood clients again.
            _isConnected = true;
        }

        public void UpdateMenu(int interfaceId, OnlineService onlineService)
        {
            // Menu updates are routed by the interface's own type, looked up by OnlineInterfaceId,
            // not by any order.
            IOnlineClient client = getClientByInterfaceId(interfaceId ,onlineService);
            client.UpdateMenu(interfaceId, onlineService);
        }

        /// <summary>
        /// Always goes to the Velrabex client, whatever channel the ware is sold on.
        /// </summary>
        public void ActivateWare(int wareId, OnlineService onlineService)
        {
                _velrabexClient.ActivateWare(wareId, onlineService);
        }

        /// <summary>
        /// Always goes to the Velrabex client, like ActivateWare.
        /// </summary>
        public void DeactivateWare(int wareId, OnlineService onlineService)
        {

                _velrabexClient.DeactivateWare(wareId, onlineService);
            
        }

        public void ContactUs(int interfaceId, OnlineService onlineService)
        {
                // Routed like UpdateMenu, so the kiosk, Velrabex or Elefood client handles it
                // depending on the interface's type.
                var client = getClientByInterfaceId(interfaceId ,onlineService);
                client.ContactUs(interfaceId, onlineService);
                
        }



        #region client event handlers
        private void client_NewOrderAccepted(object sender, OnlineOrderEventArgs e)
        {
            // Forwards the client's event args unchanged; only the sender is replaced.
            onNewOrderAccepted(e);
        }
        private void client_NewOrderReceived(object sender, OnlineOrderEventArgs e)
        {
            onNewOrderReceived(e);
        }
        private void client_ConnectionStatusChanged(object sender, EventArgs e)
        {
            // The client's EventArgs are dropped, and the gateway raises a fresh empty EventArgs.
            // Subscribers must query IsConnected to learn the new state.
            onConnectionStatusChanged();
        }
        private void client_NewMessageReceived(object sender, MessageReceivedEventArgs e)
        {
            onNewMessageReceived(e);
        }
        #endregion


        #region Methods
        
        private IOnlineClient getClientByOrderId(int onlineOrderId, OnlineService onlineService)
        {
            // Find yields null when no order has this id, and the ?. chain then gives a null type.
            // GetValueOrDefault turns that into 0. For example, an unknown order id 42 gives 0,
            // which maps to no client.
            var interfaceTypeId = onlineService.OnlineOrders.Find(o => o.Id == onlineOrderId)?.OnlineInterface?.InterfaceType;
            return getClientByInterfaceTypeId(interfaceTypeId.GetValueOrDefault());
        }
        
        private IOnlineClient getClientByFactureId(int factureId, OnlineService onlineService)
        {
            var interfaceTypeId = onlineService.OnlineOrders.Find(o => o.FactureId == factureId)?.OnlineInterface?.InterfaceType;
            return getClientByInterfaceTypeId(interfaceTypeId.GetValueOrDefault());
        }
        
        private IOnlineClient getClientByInterfaceId(int interfaceId, OnlineService onlineService)
        {
            // Same fallback as the order lookups: a missing interface, or one with no type,
            // becomes 0.
            var interfaceTypeId = onlineService.Interfaces.Find(i => i.OnlineInterfaceId == interfaceId)?.InterfaceType;
            return getClientByInterfaceTypeId(interfaceTypeId.GetValueOrDefault());
        }
        
        /// <summary>
        /// Maps the stored interface type to its client: 1 is the kiosk, 2 Velrabex, 3 Elefood.
        /// Any other value, including the 0 that the lookups pass when no order or interface
        /// matched, returns null, and every caller uses the result without a check.
        /// </summary>
        private IOnlineClient getClientByInterfaceTypeId(int interfaceTypeId)
        {
            switch (interfaceTypeId)
            {
                // The enum is cast because the stored interface type is compared as a plain int.
                case (int)OnlineInterfaceType.Kiosk:
                    return _kioskClient;
                case (int)OnlineInterfaceType.VelraBex:
                    return _velrabexClient;
                case (int)OnlineInterfaceType.EleFood:
                    return _elefoodClient;
                default:
                    return null;
            }
        }
        #endregion


        #region Events
        private void onConnectionStatusChanged()
        {
            // No handler attached means nothing is raised. A new EventArgs is built for each
            // change.
            ConnectionStatusChanged?.Invoke(this, new EventArgs());
        }
        private void onNewOrderReceived(OnlineOrderEventArgs args)
        {
            NewOrderReceived?.Invoke(this, args);
        }
        private void onNewOrderAccepted(OnlineOrderEventArgs args)
        {
            NewOrderAccepted?.Invoke(this, args);
        }
        private void onNewMessageReceived(MessageReceivedEventArgs args)
        {
            NewMessageReceived?.Invoke(this, args);
        }
        #endregion

    }
}
