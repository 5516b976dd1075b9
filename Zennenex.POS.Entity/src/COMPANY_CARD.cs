/*
 * Holds a company card that belongs to one account and may be tied to a branch. It links to the
 * factures, cashier payoff details, reservations, reservation history and temp orders that use it.
 * The constructor fills every one of those collections with an empty set, so callers can add to
 * them right after creating the card.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class COMPANY_CARD
    {
        public COMPANY_CARD()
        {
            this.FACTURE = new HashSet<FACTURE>();
            this.PayOffDetailCashier = new HashSet<PayOffDetailCashier>();
            this.RESERVATION = new HashSet<RESERVATION>();
            this.ReservationHistory = new HashSet<ReservationHistory>();
            this.TempOrder = new HashSet<TempOrder>();
        }
    
        public int COMPANY_CARD_ID { get; set; }
        public string COMPANY_CARD_NAME_VC { get; set; }
        public string COMPANY_CARD_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// ACCOUNT_ID is a plain int, unlike the nullable branch keys, so it always holds a value,
        /// zero on a new instance until it is set.
        /// </summary>
        public int ACCOUNT_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<PayOffDetailCashier> PayOffDetailCashier { get; set; }
        public virtual ICollection<RESERVATION> RESERVATION { get; set; }
        public virtual ICollection<ReservationHistory> ReservationHistory { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
    }
}
