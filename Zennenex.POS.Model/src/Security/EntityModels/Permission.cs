/*
 * Maps a PERMISSION row, which places each permission in one category and links it to user groups
 * through UserGroupPermission rows.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.Security.EntityModels;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.Security.EntityModels
{
    [Table("PERMISSION")]
    public class Permission
    {
        /// <summary>
        /// Starting with an empty set lets code add group links to a new permission before it is
        /// saved or loaded.
        /// </summary>
        public Permission()
        {
            this.UserGroupPermissions = new HashSet<UserGroupPermission>();
        }

        [Column("PERMISSION_ID")]
        [Key]
        public int Id { get; set; }

        [Column("PERMISSION_DESCRIPTION_VC")]
        [StringLength(1000)]
        public string Descriptions { get; set; }

        [Column("PERMISSION_NAME_VC")]
        [StringLength(1000)]
        public string Name { get; set; }

        /// <summary>
        /// This is non-nullable, so every permission must belong to a category. EF pairs it with
        /// the PermissionCategory navigation by name.
        /// </summary>
        [Column("PERMISSION_CATEGORY_ID")]
        public int PermissionCategoryId { get; set; }

        [Column("PERMISSION_ORDER_IN")]
        public int Order { get; set; }

        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }
        public virtual PermissionCategory PermissionCategory { get; set; }
    }
}
