/*
 * A ware category with an optional active flag, an optional type id and an optional default
 * discount given as a whole-number percent.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareCategoryDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool? IsActive { get; set; }
        public int? WareCategoryTypeId { get; set; }
        public int? DefaultDiscountPercent { get; set; }
    }
}
