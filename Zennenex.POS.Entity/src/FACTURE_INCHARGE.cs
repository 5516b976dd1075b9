/*
 * Stores a named FACTURE_INCHARGE entry scoped by the branch ids. It has an optional UserId, a
 * USERS navigation, and an IsDefinedOnServer flag.
 */
using System;

namespace Zennenex.POS.Entity
{
    public class FACTURE_INCHARGE
    {
        public int FACTURE_INCHARGE_ID { get; set; }
        public string FACTURE_INCHARGE_NAME_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<int> UserId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
