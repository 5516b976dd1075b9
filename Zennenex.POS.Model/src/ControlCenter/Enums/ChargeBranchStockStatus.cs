namespace Zennenex.POS.Model.ControlCenter.Enums
{
    /// <summary>
    /// Draft is 0, so an unset value reads as Draft.
    /// </summary>
    public enum ChargeBranchStockStatus
    {
        Draft = 0,
        // The name a branch gives a received shipment not yet charged (Zennenex.POS.ControlCenter.Business).
        NotCharged = Draft,
        Sent = 1,
        Error = 2,
        ConvertedToPurchaseFacture = 3,
    }
}
