namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Starts at 1, so zero is not a valid message type.
    /// </summary>
    public enum ItemRequestMessageTypes
    {
        SendRequest = 1,
        SetAsDelivered = 2,
        SetAsWaitingForDelivery = 3
    }
}
