/*
 * Numbers the events in a facture's exchange between server and client from 1 upward in
 * declaration order: add 1–5, edit 6–10, delete 11–14, delivered 15, paid off 16 and branch change
 * 17.
 */
namespace Zennenex.POS.Model.CallCenter
{
    public enum EventTypes
    {
        ServerFactureAdded = 1,
        ServerAddedFactureSentSuccessfull,
        ServerAddedFactureSentUnsuccessfull,
        ClientAddedFactureAccepted,
        ClientAddedFactureRejected,

        ServerFactureEdited,
        ServerEditedFactureSentSuccessfull,
        ServerEditedFactureSentUnsuccessfull,
        ClientEditedFactureAccepted,
        ClientEditedFactureRejected,

        /// <summary>
        /// The delete group has no rejected member, so it has four values instead of five.
        /// </summary>
        ServerFactureDeleted,
        ServerDeletedFactureSentSuccessfull,
        ServerDeletedFactureSentUnsuccessfull,
        ClientDeletedFactureAccepted,

        ClientAcceptedFactureDelivered,
        ClientAcceptedFacturePaidOff,

        ServerFactureBranchChanged
    }
}
