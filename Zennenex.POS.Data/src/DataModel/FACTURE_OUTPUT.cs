/*
 * Describes an output that invoices point to, with a kind, an account, a state, and a table shape
 * and position. Invoices, enter/exit events, table service history, temporary orders, waiter calls
 * and reservations refer to it through six collections that the constructor starts empty.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_OUTPUT
    {
        public FACTURE_OUTPUT()
        {
            this.FACTURE = new HashSet<FACTURE>();
            this.FACTURE_OUTPUT_ENTER_EXIT = new HashSet<FACTURE_OUTPUT_ENTER_EXIT>();
            this.TableServiceHistory = new HashSet<TableServiceHistory>();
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
        /// These four columns are non-nullable ints, so a new instance has state 0, shape 0 and
        /// location (0, 0) rather than null. Code that reads position 0 cannot tell an unset table
        /// from one placed at the origin.
        /// </summary>
        public int FactureOutputState { get; set; }
        public int TableShape { get; set; }
        public int TableLocationX { get; set; }
        public int TableLocationY { get; set; }
        /// <summary>
        /// Null until assigned; Guid.Empty is a separate, non-null value.
        /// </summary>
        public Nullable<System.Guid> Token { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT> FACTURE_OUTPUT_ENTER_EXIT { get; set; }
        public virtual FACTURE_OUTPUT_KIND FACTURE_OUTPUT_KIND { get; set; }
        public virtual ICollection<TableServiceHistory> TableServiceHistory { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
        public virtual ICollection<WAITER_CALL> WAITER_CALL { get; set; }
        public virtual ICollection<RESERVATION> RESERVATION { get; set; }
    }
}
