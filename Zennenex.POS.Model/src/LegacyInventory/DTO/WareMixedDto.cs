/*
 * Pairs a ware with a child ware through WareId and WareChildId, and adds a name, a count and a
 * description.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareMixedDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
        public string Description { get; set; }
        public int WareId { get; set; }
        public int WareChildId { get; set; }
    }
}
