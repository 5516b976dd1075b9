/*
 * Gives message type codes in ranges: server requests start at 11, client replies at 21 and client
 * pending states at 31. The remaining names are aliases that reuse the value of an earlier member.
 */
namespace Zennenex.POS.Model.CallCenter
{
    public enum MessageTypes
    {
        ServerFactureAdded = 11,
        ServerFactureEdited,
        ServerFactureDeleted,

        /// <summary>
        /// Runs from 21 to 27 in declaration order.
        /// </summary>
        ClientAddedFactureAccepted = 21,
        ClientAddedFactureRejected,
        ClientEditedFactureAccepted,
        ClientEditedFactureRejected,
        ClientDeletedFactureAccepted,
        ClientAcceptedFactureDelivered,
        ClientAcceptedFacturePaidOff,

        ClientPendingAddedFacture = 31,
        ClientPendingEditedFacture,
        ClientPendingDeletedFacture,
        /// <summary>
        /// Because these names share values, AddFacture and AddFactureRequest both equal 11, and
        /// converting 11 to text may give any name with that value.
        /// </summary>
        AddFacture = ServerFactureAdded,
        AddFactureAccepted = ClientAddedFactureAccepted,
        AddFactureRejected = ClientAddedFactureRejected,
        EditFactureAccepted = ClientEditedFactureAccepted,
        EditFactureRejected = ClientEditedFactureRejected,
        DeleteFactureAccepted = ClientDeletedFactureAccepted,
        FactureDelivered = ClientAcceptedFactureDelivered,
        FacturePaidOff = ClientAcceptedFacturePaidOff,
        AddFactureRequest = ServerFactureAdded,
        EditFactureRequest = ServerFactureEdited,
        DeleteFactureRequest = ServerFactureDeleted
    }
}
