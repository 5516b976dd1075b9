namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Log events the call-center server writes for an order (EventTypes' server ids).
    /// </summary>
    public enum CallCenterEventTypes
    {
        FactureAdded = EventTypes.ServerFactureAdded,
        FactureEdited = EventTypes.ServerFactureEdited,
        FactureDeleted = EventTypes.ServerFactureDeleted
    }
}
