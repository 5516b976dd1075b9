/*
 * Supplies the send pipeline with the first unsent message queued for a branch and with the
 * facture to transmit. It only delegates to the message and facture services and keeps no state.
 */
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Services.Server
{
    class FactureProviderService:IFactureProviderService
    {
        private ICallCenterMessageService _messageService;
        private ICallCenterFactureService _factureService;

        public FactureProviderService(
            ICallCenterMessageService messageService,
            ICallCenterFactureService factureService)
        {
            _messageService = messageService;
            _factureService = factureService;
        }

        public CallCenterMessage GetNextMessage(int branchId)
        {
            return _messageService.GetFirstNotSentMessage(branchId);
        }

        public CallCenterFacture GetFacture(int id)
        {
            // Loads only the containers and their descriptions, not the Ware and Description paths
            // that the sale console reads request.
            return _factureService.GetSingle(f=>f.Id==id,new string[]{"CallCenterFactureContainers.CallCenterFactureContainerDescriptions"});
        }
    }
}
