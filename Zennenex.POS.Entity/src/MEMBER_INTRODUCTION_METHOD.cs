/*
 * Names one member introduction method and gathers the members that refer to it. The branch fields
 * and IsDefinedOnServer are nullable. The constructor starts the member set empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class MEMBER_INTRODUCTION_METHOD
    {
        public MEMBER_INTRODUCTION_METHOD()
        {
            this.MEMBER = new HashSet<MEMBER>();
        }
    
        public int MEMBER_INTRODUCTION_METHOD_ID { get; set; }
        public string MEMBER_INTRODUCTION_METHOD_NAME_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<MEMBER> MEMBER { get; set; }
    }
}
