/*
 * Holds a user account with login, contact details and status flags, plus links to a user group
 * and a branch. It also holds two separate facture collections, both created empty by the
 * constructor.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class User
    {
        public User()
        {
            this.Factures = new HashSet<Facture>();
            // This is a second, separate set of factures, also started empty.
            this.FACTUREs1 = new HashSet<Facture>();
        }

        public int Id { get; set; }
        public Nullable<int> UserGroupId { get; set; }
        public string Username { get; set; }
        public string Descriptions { get; set; }
        public string FullName { get; set; }
        public string Address { get; set; }
        public string Tell { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// These flags are nullable, so each can be true, false or unset.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<bool> IsLoggedIn { get; set; }
        public Nullable<bool> IsConsoleOnly { get; set; }
        public Nullable<int> AccountId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ICollection<Facture> Factures { get; set; }
        public virtual UserGroup UserGroup { get; set; }
        public virtual ICollection<Facture> FACTUREs1 { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
