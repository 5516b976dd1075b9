/*
 * Forwards item-request operations from this node to the single active main control-center server
 * through a WCF client on BasicHttpBinding. The constructor looks up that server once, and every
 * call reuses its address and ClientId. Each public method first checks the global settings. If
 * this node is not an active client that has received its settings, the method returns false, -1
 * or null without any network call. Otherwise it builds a fresh client through GetClient and makes
 * the remote call. Any failure is rethrown as a new Exception carrying the request id and the
 * original exception text.
 */
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.ItemRequest;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Zennenex.POS.ControlCenter.Business.Shared.Common;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    public class ItemRequestSenderService : IItemRequestSenderService
    {
        private ISettingControllerService _settingControllerService;
        private IControlCenterServerService _controlCenterServerService;
        /// <summary>
        /// Fixed at construction, so this instance does not pick up later changes to which server
        /// is main or active.
        /// </summary>
        private ControlCenterServer _mainServer;

        public ItemRequestSenderService(ISettingControllerService settingController, IControlCenterServerService controlCenterServerService)
        {
            this._settingControllerService = settingController;
            this._controlCenterServerService = controlCenterServerService;
            // Single throws unless exactly one server is both active and main, so construction
            // fails when there are zero or several matches.
            this._mainServer = _controlCenterServerService.GetMany(c => c.IsActive == true && c.IsMainServer == true).Single();
        }

        public bool AddItemRequest(ItemRequestDto entity)
        {
            // All three conditions must hold for the call to go ahead: the control center is
            // active, this node is a Client, and client settings have been received.
            if (this._settingControllerService.GlobalSettings.ControlCenterIsActive == false
                || this._settingControllerService.GlobalSettings.ControlCenterNodeType != ClientServerNodeType.Client
                || this._settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived == false)
                return false;
            try
            {
                // GetValueOrDefault sends 0 as the client id when the main server has none set.
                GetClient().AddItemRequest(_mainServer.ClientId.GetValueOrDefault(), entity);
                return true;
            }
            catch (Exception exc)
            {
                // throwException always throws, so the caller gets an exception rather than false.
                // A false result therefore means only that the settings check rejected the call.
                throwException(string.Format("Error on sending Item Request({0}){1}{2}", entity.Id, Environment.NewLine, exc.ToString()));
                return false;
            }
        }

        public int GetStatus(int itemRequestId)
        {
            if (this._settingControllerService.GlobalSettings.ControlCenterIsActive == false
                || this._settingControllerService.GlobalSettings.ControlCenterNodeType != ClientServerNodeType.Client
                || this._settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived == false)
                return -1;
            try
            {
                // A result of -1 means only that the settings check failed, because remote errors
                // surface as exceptions.
                return GetClient().GetStatus(_mainServer.ClientId.GetValueOrDefault(), itemRequestId);
            }
            catch (Exception exc)
            {
                throwException(string.Format("Error on Getting Item Request Status({0}){1}{2}", itemRequestId, Environment.NewLine, exc.ToString()));
                return -1;
            }
        }

        public bool SetWaitingForDelivery(int itemRequestId)
        {
            if (this._settingControllerService.GlobalSettings.ControlCenterIsActive == false
                || this._settingControllerService.GlobalSettings.ControlCenterNodeType != ClientServerNodeType.Client
                || this._settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived == false)
                return false;
            try
            {
                GetClient().SetWaitingForDelivery(_mainServer.ClientId.GetValueOrDefault(), itemRequestId);
                return true;
            }
            catch (Exception exc)
            {
                throwException(string.Format("Error on Setting Item Request Delivered({0}){1}{2}", itemRequestId, Environment.NewLine, exc.ToString()));
                return false;
            }
        }

        public bool SetDelivered(int itemRequestId, DateTime deliveredDate, List<ItemRequestContainerDto> containers)
        {
            if (this._settingControllerService.GlobalSettings.ControlCenterIsActive == false
                || this._settingControllerService.GlobalSettings.ControlCenterNodeType != ClientServerNodeType.Client
                || this._settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived == false)
                return false;
            try
            {
                var client = GetClient();
                // The delivery date is sent before the container quantities. If the second call
                // fails, the server already holds the date, and the exception still reaches the
                // caller.
                client.SetDelivered(_mainServer.ClientId.GetValueOrDefault(), itemRequestId, deliveredDate);
                client.UpdateItemRequestContainers(_mainServer.ClientId.GetValueOrDefault(), itemRequestId, containers.ToArray());
                return true;
            }
            catch (Exception exc)
            {
                throwException(string.Format("Error on Setting Item Request Delivered({0}){1}{2}", itemRequestId, Environment.NewLine, exc.ToString()));
                return false;
            }
        }

        public List<ItemRequestContainerDto> GetItemRequestContainers(int itemRequestId)
        {
            if (this._settingControllerService.GlobalSettings.ControlCenterIsActive == false
                || this._settingControllerService.GlobalSettings.ControlCenterNodeType != ClientServerNodeType.Client
                || this._settingControllerService.GlobalSettings.ControlCenterIsClientSettingsReceived == false)
                return null;
            try
            {
                // The array returned by the server is copied into a new List.
                return GetClient().GetItemRequestContainers(_mainServer.ClientId.GetValueOrDefault(), itemRequestId).ToList();
            }
            catch (Exception exc)
            {
                throwException(string.Format("Error on Setting Item Request Delivered({0}){1}{2}", itemRequestId, Environment.NewLine, exc.ToString()));
                return null;
            }
        }

        private ItemRequestServiceClient GetClient()
        {
            // Port 9000 and the service path are fixed; only the main server's IPAddress varies.
            var endPoint = string.Format("http://{0}:9000/ControlCenter/Server/ItemRequestService", _mainServer.IPAddress);
            // Two-minute send and receive timeouts and a received-message limit of int.MaxValue
            // bytes lift the binding's default limits, so large replies are not rejected for size.
            var binding = new BasicHttpBinding()
            {
                SendTimeout = TimeSpan.FromMinutes(2),
                ReceiveTimeout = TimeSpan.FromMinutes(2),
                MaxReceivedMessageSize = int.MaxValue
            };
            var endPointAddress = new EndpointAddress(endPoint);
            // A new client is created for each call and is not closed or reused here.
            return new ItemRequestServiceClient(binding, endPointAddress);
        }

        private void throwException(string exceptionMessage)
        {
            // Wraps the formatted text in a plain Exception. The original exception is kept only
            // as text inside the message, not as InnerException.
            throw new Exception(exceptionMessage);
        }
    }
}
