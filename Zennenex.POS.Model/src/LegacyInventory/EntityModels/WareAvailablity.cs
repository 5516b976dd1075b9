namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Row comparing a ware's stock with a required quantity.
    /// </summary>
    public class WareAvailablity
    {
        public int WareId { get; set; }
        public string WareName { get; set; }
        public double AvailableQuantity { get; set; }
        public double RequiredQuantity { get; set; }
    }
}
