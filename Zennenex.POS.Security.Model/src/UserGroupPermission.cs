/*
 * Link entity for PERMISSION_OF_USER_GROUP: each row grants one permission to one user group, and
 * both foreign keys are non-nullable.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Security.Model
{
    [Table("PERMISSION_OF_USER_GROUP")]
    public class UserGroupPermission
    {
        [Column("PERMISSION_OF_USER_GROUP_ID")]
        [Key]
        public int Id { get; set; }

        [Column("USER_GROUP_ID")]
        public int UserGroupId { get; set; }

        [Column("PERMISSION_ID")]
        public int PermissionId { get; set; }

        /// <summary>
        /// Virtual navigations, resolved through PermissionId and UserGroupId.
        /// </summary>
        public virtual Permission Permission { get; set; }
        public virtual UserGroup UserGroup { get; set; }
    }
}
