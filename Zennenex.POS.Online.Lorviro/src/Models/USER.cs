/*
 * POS user with login name, full name, contact details, password field, enabled, login and console
 * flags, account and branch keys, an optional login token, and three collections of factures.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class USER
    {
        public USER()
        {
            // FACTUREs, FACTUREs1 and FACTUREs2 hold three separate relationships between FACTURE
            // and USER, one for each user column on the facture; the numbered names do not say
            // which is which, so check the mapping before using one.
            this.FACTUREs = new HashSet<FACTURE>();
            this.FACTUREs1 = new HashSet<FACTURE>();
            this.FACTUREs2 = new HashSet<FACTURE>();
        }

        public int USERS_ID { get; set; }
        public Nullable<int> USER_GROUP_ID { get; set; }
        public string USERS_NAME_VC { get; set; }
        public string USERS_DESCRIPTION_VC { get; set; }
        public string USERS_FULL_NAME_VC { get; set; }
        public string USERS_ADDRESS_VC { get; set; }
        public string USERS_TELL_VC { get; set; }
        public string USERS_PASSWORD_VC { get; set; }
        public Nullable<bool> USERS_ENABLE { get; set; }
        public Nullable<bool> USERS_LOGIN_BL { get; set; }
        public Nullable<bool> USERS_CONSOL_ONLY_BL { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        /// <summary>
        /// LoginToken is a nullable Guid, so a user with no token holds null.
        /// </summary>
        public Nullable<System.Guid> LoginToken { get; set; }
    
        public virtual ICollection<FACTURE> FACTUREs { get; set; }
        public virtual ICollection<FACTURE> FACTUREs1 { get; set; }
        public virtual ICollection<FACTURE> FACTUREs2 { get; set; }
    }
}
