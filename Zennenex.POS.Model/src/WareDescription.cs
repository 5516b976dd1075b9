/*
 * Links one description to one ware through their ids, with references to both.
 */
namespace Zennenex.POS.Model
{
    public partial class WareDescription
    {
        public int Id { get; set; }
        public int WareId { get; set; }
        public int DescriptionId { get; set; }
    
        public virtual Ware Ware { get; set; }
        public virtual Description Description { get; set; }
    }
}
