/*
 * Links a ware to a description by their two ids.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareDescriptionDto
    {
        public int Id { get; set; }
        public int WareId { get; set; }
        public int DescriptionId { get; set; }
    }
}
