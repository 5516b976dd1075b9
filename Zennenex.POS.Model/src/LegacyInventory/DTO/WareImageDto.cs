/*
 * Links a ware to stored image content, with an integer DisplayOrder.
 */
namespace Zennenex.POS.Model.LegacyInventory.DTO
{
    public class WareImageDto
    {
        public int Id { get; set; }
        public int WareId { get; set; }
        public int ImageContentId { get; set; }
        public int DisplayOrder { get; set; }
    }
}
