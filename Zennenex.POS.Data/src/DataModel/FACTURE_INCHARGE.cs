/*
 * A named in-charge record that can point to a user through UserId and the USERS reference, and to
 * a branch. Its nullable IsDefinedOnServer flag treats null as distinct from false.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public partial class FACTURE_INCHARGE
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
