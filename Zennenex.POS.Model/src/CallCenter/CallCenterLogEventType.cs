namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Log events written when a branch reports on an order (EventTypes' client ids).
    /// </summary>
    public enum CallCenterLogEventType
    {
        AddFactureAccepted = EventTypes.ClientAddedFactureAccepted,
        AddFactureRejected = EventTypes.ClientAddedFactureRejected,
        EditFactureAccepted = EventTypes.ClientEditedFactureAccepted,
        EditFactureRejected = EventTypes.ClientEditedFactureRejected,
        FactureDeleted = EventTypes.ClientDeletedFactureAccepted,
        FactureDelivered = EventTypes.ClientAcceptedFactureDelivered,
        FacturePaidOff = EventTypes.ClientAcceptedFacturePaidOff
    }
}
