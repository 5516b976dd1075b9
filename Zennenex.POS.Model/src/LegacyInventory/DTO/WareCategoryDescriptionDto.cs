/*
 * Links a ware category to a description by their two ids.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareCategoryDescriptionDto
    {
        public int Id { get; set; }
        public int WareCategoryId { get; set; }
        public int DescriptionId { get; set; }
    }
}
