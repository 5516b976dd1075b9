/*
 * Links one permission to one user group through their ids, with Id as the link's own identifier.
 */
namespace Zennenex.POS.Model
{
    public partial class UserGroupPermission
    {
        public int PermissionId { get; set; }
        public int UserGroupId { get; set; }
        public int Id { get; set; }
    
        public virtual Permission Permission { get; set; }
        public virtual UserGroup UserGroup { get; set; }
    }
}
