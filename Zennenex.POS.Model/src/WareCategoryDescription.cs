/*
 * Links one description to one ware category through their ids, with references to both objects.
 */
namespace Zennenex.POS.Model
{
    public partial class WareCategoryDescription
    {
        public int Id { get; set; }
        public int WareCategoryId { get; set; }
        public int DescriptionId { get; set; }
    
        public virtual Description Description { get; set; }
        public virtual WareCategory WareCategory { get; set; }
    }
}
