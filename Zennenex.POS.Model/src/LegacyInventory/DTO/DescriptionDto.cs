/*
 * Carries a description's id, name and integer price.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class DescriptionDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Price { get; set; }
    }
}
