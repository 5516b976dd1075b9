/*
 * Describes one financial year by a name, required start and end dates, a description and two
 * flags. The constructor starts its seven collections of bills and factures empty. FACTURE carries
 * a FINANCIAL_YEAR_ID but this class has no FACTURE collection, so invoices for a year must be
 * found by that id.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FINANCIAL_YEAR
    {
        public FINANCIAL_YEAR()
        {
            this.ACCOUNTING_BILL = new HashSet<ACCOUNTING_BILL>();
            this.COST_FACTURE = new HashSet<COST_FACTURE>();
            this.PAYMENT_BILL = new HashSet<PAYMENT_BILL>();
            this.PURCHASE_FACTURE = new HashSet<PURCHASE_FACTURE>();
            this.RECEIPT_BILL = new HashSet<RECEIPT_BILL>();
            this.RETURN_PURCHASE_FACTURE = new HashSet<RETURN_PURCHASE_FACTURE>();
            this.UTILIZABLE_EXIT_ASSIGNMENT = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT>();
        }
    
        public int FINANCIAL_YEAR_ID { get; set; }
        public string FINANCIAL_YEAR_NAME_VC { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset date reads as DateTime.MinValue. Nothing here
        /// checks that the start date falls on or before the end date.
        /// </summary>
        public System.DateTime FINANCIAL_YEAR_STARTDATE_DT { get; set; }
        public System.DateTime FINANCIAL_YEAR_ENDDATE_DT { get; set; }
        public string FINANCIAL_YEAR_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// The ended and active flags are separate bools, and this class does not keep them
        /// consistent, so both can be true at once.
        /// </summary>
        public bool FINANCIAL_YAER_IS_ENDED { get; set; }
        public bool FINANCIAL_YEAR_IS_ACTIVE { get; set; }
    
        public virtual ICollection<ACCOUNTING_BILL> ACCOUNTING_BILL { get; set; }
        public virtual ICollection<COST_FACTURE> COST_FACTURE { get; set; }
        public virtual ICollection<PAYMENT_BILL> PAYMENT_BILL { get; set; }
        public virtual ICollection<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
        public virtual ICollection<RECEIPT_BILL> RECEIPT_BILL { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
        public virtual ICollection<UTILIZABLE_EXIT_ASSIGNMENT> UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
    }
}
