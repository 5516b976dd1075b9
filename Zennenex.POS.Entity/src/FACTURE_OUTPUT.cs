/*
 * Describes one FACTURE_OUTPUT entry that invoices can point at through FACTURE.FACTURE_OUTPUT_ID.
 * It has a kind, an optional account, an active flag, branch ids and four required ints for state,
 * shape and X/Y location. The constructor starts the FACTURE, FACTURE_OUTPUT_ENTER_EXIT,
 * TempOrder, WAITER_CALL and RESERVATION sets empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE_OUTPUT
    {
        public FACTURE_OUTPUT()
        {
            this.FACTURE = new HashSet<FACTURE>();
            this.FACTURE_OUTPUT_ENTER_EXIT = new HashSet<FACTURE_OUTPUT_ENTER_EXIT>();
            this.TempOrder = new HashSet<TempOrder>();
            this.WAITER_CALL = new HashSet<WAITER_CALL>();
            this.RESERVATION = new HashSet<RESERVATION>();
        }
    
        public int FACTURE_OUTPUT_ID { get; set; }
        public Nullable<int> FACTURE_OUTPUT_KIND_ID { get; set; }
        public string FACTURE_OUTPUT_NAME_VC { get; set; }
        public string FACTURE_OUTPUT_DESCRIPTION_VC { get; set; }
        public Nullable<bool> FACTURE_OUTPUT_ACTIVE_BL { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public byte[] RowRevision { get; set; }
        /// <summary>
        /// These four columns are non-nullable ints, so a new object reads state 0, shape 0 and
        /// location (0, 0) until set. Code cannot tell "unset" from a real 0 here.
        /// </summary>
        public int FactureOutputState { get; set; }
        public int TableShape { get; set; }
        public int TableLocationX { get; set; }
        public int TableLocationY { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT> FACTURE_OUTPUT_ENTER_EXIT { get; set; }
        public virtual FACTURE_OUTPUT_KIND FACTURE_OUTPUT_KIND { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
        public virtual ICollection<WAITER_CALL> WAITER_CALL { get; set; }
        public virtual ICollection<RESERVATION> RESERVATION { get; set; }
    }
}
