/*
 * Entity Framework mapping for the PERMISSION table; a permission reaches the user groups that
 * hold it through UserGroupPermission link rows, not through a direct many-to-many.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Security.Model
{
    [Table("PERMISSION")]
    public class Permission
    {
        public Permission()
        {
            // Starting with an empty set lets code add links to a new permission without a null
            // check.
            this.UserGroupPermissions = new HashSet<UserGroupPermission>();
        }
    
        [Key]
        [Column("PERMISSION_ID")]
        public int Id { get; set; }

        [Column("PERMISSION_DESCRIPTION_VC")]
        [StringLength(1000)]
        public string Descriptions { get; set; }

        [StringLength(1000)]
        [Column("PERMISSION_NAME_VC")]
        public string Name { get; set; }
    
        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }
    }
}
