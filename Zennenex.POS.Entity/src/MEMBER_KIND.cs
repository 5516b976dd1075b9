/*
 * Names one member kind, carries nullable branch fields and an IsDefinedOnServer flag, and gathers
 * members of that kind in a set the constructor starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class MEMBER_KIND
    {
        public MEMBER_KIND()
        {
            this.MEMBER = new HashSet<MEMBER>();
        }
    
        public int MEMBER_KIND_ID { get; set; }
        public string MEMBER_KIND_NAME_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<MEMBER> MEMBER { get; set; }
    }
}
