/*
 * One ware line of a receipt, with recorded and real previous quantities and an optional input
 * quantity, all doubles.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareReceiptContainerDto
    {
        public int Id { get; set; }
        public int WareReceiptId { get; set; }
        public int WareId { get; set; }
        public double PreviousQuantity { get; set; }
        public double RealPreviousQuantity { get; set; }
        public double? InputQuantity { get; set; }

    }
}
