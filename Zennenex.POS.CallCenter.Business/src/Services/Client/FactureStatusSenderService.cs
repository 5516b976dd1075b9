/*
 * Sends invoice status changes to the call-center server and records each send on the stored
 * outgoing message. The caller takes the next unsent message, calls the Send method matching its
 * type, and the method marks that message as sent or as failed. Every Send method catches any
 * exception, stores its text on the message and returns false, so failures are reported through
 * the result and not thrown. One proxy is kept per instance and is recreated only when it is
 * missing or faulted.
 */
using Zennenex.POS.CallCenter.Business.Shared.Client;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterServer.FactureStatus;
using Zennenex.POS.Model.CallCenter;
using System;
using System.ServiceModel;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.Model.SettingController.EntityModels;

namespace Zennenex.POS.CallCenter.Business.Services.Client
{
    public class FactureStatusSenderService : IFactureStatusSenderService
    {
        #region Privates
        private ICallCenterMessageService _messageService;
        /// <summary>
        /// Created lazily by getClient and reused across sends.
        /// </summary>
        private FactureStatusServiceClient _client = null;
        private GlobalSetting _globalSettings;
        #endregion

        #region Constructors
        public FactureStatusSenderService(ICallCenterMessageService messageService)
        {
            _messageService = messageService;
            _globalSettings = Controller.GetService<ISettingControllerService>().GlobalSettings;
        }
        #endregion

        #region GetNextMessage
        /// <summary>
        /// Returns whatever the message service treats as the first unsent message; the selection
        /// order lives there.
        /// </summary>
        public CallCenterMessage GetNextMessage()
        {
            return _messageService.GetFirstNotSentMessage();
        }
        #endregion

        #region SendAddedFactureAccepted
        /// <summary>
        /// The message is marked sent only after the remote call returns, so a failed call leaves
        /// it recorded as unsuccessful, with the exception text, rather than sent.
        /// </summary>
        public bool SendAddedFactureAccepted(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                var client = getClient();
                client.AddFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                // ex.ToString keeps the type, message and stack trace for the stored failure
                // record.
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendAddedFactureRejected
        /// <summary>
        /// Same send-then-mark pattern, also forwarding the reject reason id and free-text
        /// description.
        /// </summary>
        public bool SendAddedFactureRejected(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            try
            {
                var client = getClient();
                client.AddFactureRejected(branchId, serverFactureId, rejectReasonId, rejectDescription);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendEditedFactureAccepted
        /// <summary>
        /// Same pattern for an accepted edit.
        /// </summary>
        public bool SendEditedFactureAccepted(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                var client = getClient();
                client.EditFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendEditedFactureRejected
        /// <summary>
        /// Same pattern for a rejected edit, carrying the reason id and description.
        /// </summary>
        public bool SendEditedFactureRejected(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription)
        {
            try
            {
                var client = getClient();
                client.EditFactureRejected(branchId, serverFactureId, rejectReasonId, rejectDescription);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendDeletedFactureAccepted
        /// <summary>
        /// Same pattern for an accepted delete.
        /// </summary>
        public bool SendDeletedFactureAccepted(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                var client = getClient();
                client.DeleteFactureAccepted(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendFactureDelivered
        /// <summary>
        /// Same pattern, reporting delivery of the invoice.
        /// </summary>
        public bool SendFactureDelivered(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                var client = getClient();
                client.FactureDelivered(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region SendFacturePaidOff
        /// <summary>
        /// Same pattern, reporting that the invoice is paid off.
        /// </summary>
        public bool SendFacturePaidOff(int messageId, int branchId, int serverFactureId)
        {
            try
            {
                var client = getClient();
                client.FacturePaidOff(branchId, serverFactureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }
        #endregion

        #region Privates
        /// <summary>
        /// A faulted WCF channel cannot be reused, so it is replaced. Other states, such as Closed,
        /// return the existing proxy.
        /// </summary>
        private FactureStatusServiceClient getClient()
        {
            if (_client == null)
                createNewClient();
            else if (_client.State == CommunicationState.Faulted)
                createNewClient();
            return _client;
        }

        private void createNewClient()
        {
            // Same host from settings and fixed port as the data provider, with a different
            // service path.
            string serverAddress = string.Format("http://{0}:9000/CallCenter/Server/FactureStatusService", _globalSettings.CallCenterServerAddress);
            var binding = new BasicHttpBinding();
            binding.MaxReceivedMessageSize = int.MaxValue;
            _client = new FactureStatusServiceClient(binding, new EndpointAddress(serverAddress));
        }
        #endregion
    }
}
