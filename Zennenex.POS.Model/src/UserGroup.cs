/*
 * Holds a user group with its name, description, branch link and server-defined flag. It also
 * holds its permission links and member users; both collections start empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class UserGroup
    {
        public UserGroup()
        {
            // Both sets start empty, so neither is null after construction.
            this.UserGroupPermissions = new HashSet<UserGroupPermission>();
            this.Users = new HashSet<User>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ICollection<UserGroupPermission> UserGroupPermissions { get; set; }
        public virtual ICollection<User> Users { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
