/*
 * Describes a user group tied to a branch, with its permission entries, control-center rows and
 * the USERS collection. The constructor starts all three collections empty, so a new group can
 * take users and permissions at once, while the Branches reference stays null.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

    public class USER_GROUP
    {
        public USER_GROUP()
        {
            this.ControlCenterBranchUserGroups = new HashSet<ControlCenterBranchUserGroups>();
            this.PERMISSION_OF_USER_GROUP = new HashSet<PERMISSION_OF_USER_GROUP>();
            this.USERS = new HashSet<USERS>();
        }

        public int USER_GROUP_ID { get; set; }
        public string USER_GROUP_NAME_VC { get; set; }
        public string USER_GROUP_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        /// <summary>
        /// Null is distinct from 0 here, and nothing in this class bounds the value, so negative
        /// numbers are accepted.
        /// </summary>
        public Nullable<int> ViewReportsLimitDays { get; set; }

        public virtual Branches Branches { get; set; }
        public virtual System.Collections.Generic.ICollection<ControlCenterBranchUserGroups> ControlCenterBranchUserGroups { get; set; }
        public virtual System.Collections.Generic.ICollection<PERMISSION_OF_USER_GROUP> PERMISSION_OF_USER_GROUP { get; set; }
        public virtual System.Collections.Generic.ICollection<USERS> USERS { get; set; }
    }
}
