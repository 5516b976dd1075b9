/*
 * Contract for reporting facture outcomes back. GetNextMessage yields the next message to handle.
 * Each Send method reports one outcome for a facture, identified by message id, branch id and
 * server facture id, and returns a bool.
 */
using Zennenex.POS.Model.CallCenter;

namespace Zennenex.POS.CallCenter.Business.Shared.Client
{
    public interface IFactureStatusSenderService
    {
        CallCenterMessage GetNextMessage();

        bool SendAddedFactureAccepted(int messageId, int branchId, int serverFactureId);

        /// <summary>
        /// Both rejection variants add a reason id and a free-text description to the same three
        /// ids.
        /// </summary>
        bool SendAddedFactureRejected(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription);

        bool SendEditedFactureAccepted(int messageId, int branchId, int serverFactureId);

        bool SendEditedFactureRejected(int messageId, int branchId, int serverFactureId, int rejectReasonId, string rejectDescription);

        bool SendDeletedFactureAccepted(int messageId, int branchId, int serverFactureId);

        bool SendFactureDelivered(int messageId, int branchId, int serverFactureId);

        bool SendFacturePaidOff(int messageId, int branchId, int serverFactureId);
    }
}
