/*
 * Join row that pairs one DiscountMaster with one GroupMaster through two required int keys, with
 * a navigation property to each.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountDetail
    {
        public int Id { get; set; }
        public int DiscountMasterId { get; set; }
        public int GroupMasterId { get; set; }
    
        public virtual DiscountMaster DiscountMaster { get; set; }
        public virtual GroupMaster GroupMaster { get; set; }
    }
}
