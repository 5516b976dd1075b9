namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Messages the call-center server queues for a branch (MessageTypes' server ids).
    /// </summary>
    public enum CallCenterMessageTypes
    {
        FactureAdded = MessageTypes.ServerFactureAdded,
        FactureEdited = MessageTypes.ServerFactureEdited,
        FactureDeleted = MessageTypes.ServerFactureDeleted
    }
}
