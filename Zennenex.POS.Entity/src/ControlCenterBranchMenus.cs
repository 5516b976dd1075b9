/*
 * Links a branch to a menu, holding both ids and both referenced rows.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchMenus
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int MenuId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual MENU MENU { get; set; }
    }
}
