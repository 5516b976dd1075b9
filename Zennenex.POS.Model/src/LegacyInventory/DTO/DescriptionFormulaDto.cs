/*
 * Links a description to an item with a quantity split across two units; unlike WareFormulaDto,
 * SourceInventoryId here is nullable.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class DescriptionFormulaDto
    {
        public int Id { get; set; }
        public int DescriptionId { get; set; }
        public int ItemId { get; set; }
        public int? SourceInventoryId { get; set; }
        public int PrimaryQuantity { get; set; }
        public double SecondaryQuantity { get; set; }
    }
}
