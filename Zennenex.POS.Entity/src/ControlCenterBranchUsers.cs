/*
 * Links a branch to a user, holding both ids and both referenced rows.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchUsers
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int UserId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
