/*
 * Entity Framework mapping for USER_GROUP, the hub between users and permissions: users point to a
 * group by UserGroupId, and the group's permissions are UserGroupPermission link rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Security.Model
{
    [Table("USER_GROUP")]
    public class UserGroup
    {
        public UserGroup()
        {
            // Both collections start empty, so a new group can gain users or permission links
            // before it is saved, with no null checks.
            this.UserGroupPermissions = new HashSet<UserGroupPermission>();
            this.Users = new HashSet<User>();
        }

        [Column("USER_GROUP_ID")]
        [Key]
        public int Id { get; set; }

        [Column("USER_GROUP_NAME_VC")]
        [StringLength(25)]
        public string Name { get; set; }

        [Column("USER_GROUP_DESCRIPTION_VC")]
        [StringLength(100)]
        public string Descriptions { get; set; }
        /// <summary>
        /// These have no Column attribute, so they map to columns named after the properties, as on
        /// User.
        /// </summary>
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }

        public virtual ICollection<User> Users { get; set; }
    }
}
