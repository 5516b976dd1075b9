/*
 * Named permission with descriptions; user groups receive it through UserGroupPermission link
 * rows, kept in a collection that starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class Permission
    {
        public Permission()
        {
            UserGroupPermissions = new HashSet<UserGroupPermission>();
        }

        public int Id { get; set; }
        public string Descriptions { get; set; }
        public string Name { get; set; }

        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }
    }
}
