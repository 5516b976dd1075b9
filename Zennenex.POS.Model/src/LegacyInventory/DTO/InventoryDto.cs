/*
 * Describes an inventory with its keeper and an optional account. An optional base inventory is
 * included, with its name, descriptions and keeper copied in as flat fields.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class InventoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string StoreKeeperName { get; set; }
        public bool IsUtilizable { get; set; }
        public string Descriptions { get; set; }
        public int? AccountId { get; set; }
        public int? BaseInventoryId { get; set; }
        public string BaseInventoryName { get; set; }
        public string BaseInventoryDescriptions { get; set; }
        public string BaseInventoryStoreKeeper { get; set; }
    }
}
