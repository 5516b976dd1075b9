/*
 * Contract for handling pending requests. Requests can be listed by PendingTypes or fetched by
 * incoming message id. A facture, addressed by its server facture id, can then be accepted,
 * rejected with a reason, or marked delivered or paid off.
 */
using Zennenex.POS.Model.CallCenter;
using System.Collections.Generic;

namespace Zennenex.POS.CallCenter.Business.Shared.Client
{
    public interface IPendingRequestService
    {
        List<PendingRequest> GetPendingRequests(PendingTypes pendingType);

        PendingRequest GetPendingRequest(int incommingMessageId);

        /// <summary>
        /// Accept methods return an int; reject and status-setting methods return nothing.
        /// </summary>
        int AcceptAddFacture(int serverFactureId);

        void RejectAddFacture(int serverFactureId, int rejectReasonId, string rejectDescription);

        int AcceptEditFacture(int serverFactureId);

        void RejectEditFacture(int serverFactureId, int rejectReasonId, string rejectDescription);

        int AcceptDeleteFacture(int serverFactureId);
        
        void SetFactureDelivered(int serverFactureId);
        
        void SetFacturePaidOff(int serverFactureId);
    }
}
