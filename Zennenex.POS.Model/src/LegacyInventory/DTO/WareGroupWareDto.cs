/*
 * Links a ware group and a ware; all three properties are private.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareGroupWareDto
    {
        private int Id { get; set; }
        private int WareGroupId { get; set; }
        private int WareId { get; set; }

    }
}
