/*
 * Links a branch to a user group, holding both ids and both referenced rows.
 */
namespace Zennenex.POS.Entity
{
    public partial class ControlCenterBranchUserGroups
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int UserGroupId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual USER_GROUP USER_GROUP { get; set; }
    }
}
