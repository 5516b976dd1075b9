/*
 * Describes a company card tied to one account and optionally to a branch, and collects the
 * factures, cashier payoff details, reservations, reservation history and temporary orders that
 * refer to it.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class COMPANY_CARD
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
        /// This is not nullable, so every card carries an account id (0 if never assigned), while
        /// BranchId may stay null.
        /// </summary>
        public int ACCOUNT_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        /// <summary>
        /// Null, false and true are three distinct states here, so a check for false does not catch
        /// null.
        /// </summary>
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        /// <summary>
        /// The ACCOUNT reference and ACCOUNT_ID are separate properties, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<PayOffDetailCashier> PayOffDetailCashier { get; set; }
        public virtual ICollection<RESERVATION> RESERVATION { get; set; }
        public virtual ICollection<ReservationHistory> ReservationHistory { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
    }
}
