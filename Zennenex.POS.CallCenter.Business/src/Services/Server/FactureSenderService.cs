/*
 * Pushes facture additions, edits and deletions to a branch's receiving web service and records
 * the outcome. Each Send method builds a client for the branch and calls the matching remote
 * operation. It then marks the queued message as sent and the facture status as sent for that
 * branch. Any exception instead marks the message unsuccessful with the exception text and returns
 * false. Branch addresses are cached in a static dictionary shared by every instance.
 */
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.CallCenter.Business.WebServiceClients.ZennenexCallCenterClient.FactureReceiver;
using Zennenex.POS.Model.CallCenter;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model.CallCenter.DTO;
using System.ServiceModel;
using AutoMapper;

namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    class FactureSenderService : IFactureSenderService
    {
        private IBranchService _branchService;
        private IFactureProviderService _factureService;
        private ICallCenterMessageService _messageService;
        private ICallCenterFactureStatusService _factureStatusService;
        /// <summary>
        /// Maps a branch id to its IpAddress. Because the dictionary is static, entries persist for
        /// the process lifetime, and a branch address that changes later is not reloaded once
        /// cached.
        /// </summary>
        private static Dictionary<int, string> _branchUrls;

        public FactureSenderService(
            IBranchService branchService,
            IFactureProviderService factureService,
            ICallCenterMessageService messageService,
            ICallCenterFactureStatusService factureStatusService)
        {
            _branchService = branchService;
            _factureService = factureService;
            _messageService = messageService;
            _factureStatusService = factureStatusService;
            // The dictionary is created once and then reused by later instances rather than reset
            // on each constructor call.
            if (_branchUrls == null)
                _branchUrls = new Dictionary<int, string>();
        }

        /// <summary>
        /// Loads the facture with its containers and descriptions, maps it to CallCenterFactureDto
        /// with AutoMapper and sends it. The status is marked sent only after the remote call and
        /// the message update succeed. If the status update throws, the catch marks the message
        /// unsuccessful after it had been marked successful.
        /// </summary>
        public bool SendAddedFacture(int messageId, int branchId, int factureId)
        {
            try
            {
                var facture = _factureService.GetFacture(factureId);
                var factureDto = Mapper.Map<CallCenterFactureDto>(facture);
                var serviceClient = getClient(branchId);
                serviceClient.AddFacture(factureDto);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                _factureStatusService.SetAddedFactureSent(branchId, factureId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same sequence as SendAddedFacture, but it calls EditFacture and records the edit as
        /// sent.
        /// </summary>
        public bool SendEditedFacture(int messageId, int branchId, int factureId)
        {
            try
            {
                var facture = _factureService.GetFacture(factureId);
                var factureDto = Mapper.Map<CallCenterFactureDto>(facture);
                var serviceClient = getClient(branchId);
                serviceClient.EditFacture(factureDto);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                _factureStatusService.SetEditedFactureSent(branchId,factureId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Only the id is sent, so no facture is loaded or mapped here.
        /// </summary>
        public bool SendDeletedFacture(int messageId, int branchId, int factureId)
        {
            try
            {
                var serviceClient = getClient(branchId);
                serviceClient.DeleteFacture(factureId);
                _messageService.SetMessageAsSentSuccessfull(messageId);
                _factureStatusService.SetDeletedFactureSent(branchId,factureId);
                return true;
            }
            catch (Exception ex)
            {
                _messageService.SetMessageAsSentUnsuccessfull(messageId, ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns a new client on every call; only the address lookup is cached. The first request
        /// for a branch id loads the branch through the branch service and stores its IpAddress.
        /// </summary>
        private FactureReceiverServiceClient getClient(int branchId)
        {
            string branchIp = "";
            if (_branchUrls.Keys.Contains(branchId))
            {
                branchIp = _branchUrls[branchId];
            }
            else
            {
                var branch = _branchService.GetSingle(b => b.Id == branchId);
                branchIp = branch.IpAddress;
                _branchUrls.Add(branchId, branchIp);
            }
            var destinationUrl = String.Format("http://{0}:9000/CallCenter/Client/FactureReceiverService",branchIp);
            var binding = new BasicHttpBinding();
            binding.SendTimeout = new TimeSpan(0, 2, 0);//2 mins
            binding.ReceiveTimeout = new TimeSpan(0, 2, 0);
            // Raised to int.MaxValue so large replies are not rejected by the binding's default
            // size limit.
            binding.MaxReceivedMessageSize = int.MaxValue;
            return new FactureReceiverServiceClient(binding, new EndpointAddress(destinationUrl));
        }
    }
}
