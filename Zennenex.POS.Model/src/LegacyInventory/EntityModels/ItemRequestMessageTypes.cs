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
        // The name the control center (Zennenex.POS.ControlCenter.Business) gives it.
        SetWaitingForDelivery = SetAsWaitingForDelivery,
        // A purchase invoice was made from the delivered request (Zennenex.LegacyInventory.Business's CreatePurchaseFacture).
        PurchaseFacture = 4,
        // The name the item-request service (Zennenex.LegacyInventory.Business) gives SendRequest.
        RequestReadyForSend = SendRequest
    }
}
