/*
 * Describes an item category together with an optional, flattened InventoryItemCategory link,
 * whose own parent is given by InventoryItemCategoryParentId.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ItemCategoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsUtilizable { get; set; }
        public string Description { get; set; }
        public int? InventoryItemCategoryId { get; set; }
        public string InventoryItemCategoryName { get; set; }
        public string InventoryItemCategoryCode { get; set; }
        public int? InventoryItemCategoryParentId { get; set; }
    }
}
