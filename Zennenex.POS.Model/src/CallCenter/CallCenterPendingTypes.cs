namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// PendingTypeId of an incoming message, the ids PendingTypes reads them by: waiting for the
    /// branch (a new order), for the server (an edit), or a delete.
    /// </summary>
    public enum CallCenterPendingTypes
    {
        BranchPending = PendingTypes.Add,
        ServerPending = PendingTypes.Edit,
        DeletePending = PendingTypes.Delete
    }
}
