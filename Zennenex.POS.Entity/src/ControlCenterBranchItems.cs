/*
 * Links a branch to an item, holding both ids and both referenced rows.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchItems
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ItemId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ITEM ITEM { get; set; }
    }
}
