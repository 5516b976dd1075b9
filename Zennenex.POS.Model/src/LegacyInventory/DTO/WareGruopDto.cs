/*
 * A ware group with only an id, a name and descriptions.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareGruopDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
    }
}
