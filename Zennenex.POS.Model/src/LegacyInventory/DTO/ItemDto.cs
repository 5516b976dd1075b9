/*
 * Describes a stock item: its category, base inventory, primary unit and optional secondary unit,
 * minimum and base quantities, prices, and a flattened InventoryItem link.
 */
using System;

namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class ItemDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ItemCategoryId { get; set; }
        public int BaseInventoryId { get; set; }
        public int PrimaryUnitId { get; set; }
        public int? SecondaryUnitId { get; set; }
        public DateTime? CreateDate { get; set; }
        /// <summary>
        /// Each quantity pairs an integer primary amount with a double secondary amount, matching
        /// PrimaryUnitId and SecondaryUnitId.
        /// </summary>
        public int? MinimumQuantityPrimary { get; set; }
        public double? MinimumQuantitySecondary { get; set; }
        public string Descriptions { get; set; }
        public int? BaseQuantityPrimary { get; set; }
        public double? BaseQuantitySecondary { get; set; }
        public int? BaseQuantityPrimaryUnitPrice { get; set; }
        public int? InventoryItemId { get; set; }
        public string InventoryItemName { get; set; }
        public string InventoryItemCode { get; set; }
        /// <summary>
        /// InventoryItemCategoryId is a plain int that reads 0 when unset, while InventoryItemId is
        /// nullable.
        /// </summary>
        public int InventoryItemCategoryId { get; set; }
        public bool? IsActive { get; set; }
        public int? PrimaryUnitPrice { get; set; }

    }
}
