/*
 * Pairs a central user id with a branch user id for one branch, with a single USERS reference.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterCentralUsers
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int CentralUserId { get; set; }
        public int BranchUserId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
