/*
 * A measurement unit with only an id and a name.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class UnitDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
