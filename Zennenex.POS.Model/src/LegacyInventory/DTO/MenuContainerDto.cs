/*
 * One ware on a menu, with a required integer Price and an optional Price2.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class MenuContainerDto
    {
        public int Id { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
        public int Price { get; set; }
        public int? Price2 { get; set; }
    }
}
