using Zennenex.POS.Model.LegacyInventory.DTO;

namespace Zennenex.POS.Model.ControlCenter.DTO
{
    /// <summary>
    /// One item line of a stock shipment, with the item it charges.
    /// </summary>
    public class ControlCenterChargeBranchStockItemDto
    {
        public int Id { get; set; }
        public int ControlCenterChargeBranchStockId { get; set; }
        public int ItemId { get; set; }
        public double Price { get; set; }
        public double Quantity { get; set; }
        public ItemDto Item { get; set; }
    }
}
