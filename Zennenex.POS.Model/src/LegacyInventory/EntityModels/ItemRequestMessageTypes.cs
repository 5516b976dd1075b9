namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Starts at 1, so zero is not a valid message type.
    /// </summary>
    public enum ItemRequestMessageTypes
    {
        SendRequest = 1,
        SetAsDelivered = 2,
        SetAsWaitingForDelivery = 3,
        // The name the control center (024) gives it.
        SetWaitingForDelivery = SetAsWaitingForDelivery,
        // A purchase invoice was made from the delivered request (056's CreatePurchaseFacture).
        PurchaseFacture = 4,
        // The name the item-request service (056) gives SendRequest.
        RequestReadyForSend = SendRequest
    }
}
