/*
 * Ties an item quantity from a source inventory to a ware on a menu, in primary and secondary
 * units; every id here is required.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareFormulaDto
    {
        public int Id { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
        public int ItemId { get; set; }
        public int SourceInventoryId { get; set; }
        public int PrimaryQuantity { get; set; }
        public double SecondaryQuantity { get; set; }
    }
}
