namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// The numbers do not follow the listed flow. AcceptedAtFactoryReadyToSend is 8, after
    /// Delivered.
    /// </summary>
    public enum ItemRequestStatusTypes
    {
        Draft = 0,
        ReadyToSend = 1,
        SentWaitingForResult = 2,
        WaitingForProcess = 3,
        ProcessedWaitingForFinalAccept = 4,
        AcceptedAtCentralOfficeWaitingForFactoryProcess = 5,
        WaitingForDelivery = 6,
        Delivered = 7,
        AcceptedAtFactoryReadyToSend = 8,
        // The names the item-request service (Zennenex.LegacyInventory.Business) gives the same states.
        Sent = SentWaitingForResult,
        AcceptedAtCentralOffice = AcceptedAtCentralOfficeWaitingForFactoryProcess,
        AcceptedAtFactory = AcceptedAtFactoryReadyToSend,
        Done = Delivered,
        // The names the control center (Zennenex.POS.ControlCenter.Business) gives a request received from a branch and one delivered.
        Received = WaitingForProcess,
        ReceivedToGoal = Delivered,
    }
}
