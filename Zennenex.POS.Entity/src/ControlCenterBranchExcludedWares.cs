/*
 * Names a ware on a menu that a branch excludes, with two more references to rows of its own type,
 * ControlCenterBranchExcludedWares1 and ControlCenterBranchExcludedWares2.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchExcludedWares
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int MenuId { get; set; }
        public int WareId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ControlCenterBranchExcludedWares ControlCenterBranchExcludedWares1 { get; set; }
        public virtual ControlCenterBranchExcludedWares ControlCenterBranchExcludedWares2 { get; set; }
        public virtual MENU MENU { get; set; }
    }
}
