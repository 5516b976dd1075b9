/*
 * Holds one user record as plain properties plus links to related records. The scalar properties
 * carry the user's own values, using Nullable types wherever a value may be absent. The virtual
 * properties lead to one ACCOUNT, one Branches and one USER_GROUP, and to 32 collection properties
 * of related rows. The constructor fills every one of those collections with an empty HashSet,
 * while the three single references start as null. No other logic runs here, so any rule about
 * which rows go into which collection is kept by the code that fills them.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

    public class USERS
    {
        /// <summary>
        /// Every collection starts empty rather than null, so a call such as Session.Add(s) works
        /// on a fresh instance. Each HashSet compares members with the element type's Equals and
        /// GetHashCode: adding the same object twice keeps one entry.
        /// </summary>
        public USERS()
        {
            // ACCOUNTING_BILL and ACCOUNTING_BILL1 are separate sets of the same type, as are the
            // other numbered pairs and the FACTURE triple. Nothing in this class says which
            // relation each set stands for.
            this.ACCOUNTING_BILL = new HashSet<ACCOUNTING_BILL>();
            this.ACCOUNTING_BILL1 = new HashSet<ACCOUNTING_BILL>();
            this.ControlCenterBranchUsers = new HashSet<ControlCenterBranchUsers>();
            this.ControlCenterCentralUsers = new HashSet<ControlCenterCentralUsers>();
            this.COST_FACTURE = new HashSet<COST_FACTURE>();
            this.COST_FACTURE1 = new HashSet<COST_FACTURE>();
            this.DISCOUNT_CARD = new HashSet<DISCOUNT_CARD>();
            this.DISCOUNT_CARD1 = new HashSet<DISCOUNT_CARD>();
            this.FACTURE = new HashSet<FACTURE>();
            this.FACTURE1 = new HashSet<FACTURE>();
            this.FACTURE2 = new HashSet<FACTURE>();
            this.FACTURE_INCHARGE = new HashSet<FACTURE_INCHARGE>();
            this.ItemRequests = new HashSet<ItemRequests>();
            this.PAYMENT_BILL = new HashSet<PAYMENT_BILL>();
            this.PAYMENT_BILL1 = new HashSet<PAYMENT_BILL>();
            this.PURCHASE_FACTURE = new HashSet<PURCHASE_FACTURE>();
            this.RECEIPT_BILL = new HashSet<RECEIPT_BILL>();
            this.RECEIPT_BILL1 = new HashSet<RECEIPT_BILL>();
            this.RESERVATION = new HashSet<RESERVATION>();
            this.RESERVATION1 = new HashSet<RESERVATION>();
            this.ReservationHistory = new HashSet<ReservationHistory>();
            this.RETURN_PURCHASE_FACTURE = new HashSet<RETURN_PURCHASE_FACTURE>();
            this.Session = new HashSet<Session>();
            this.TempOrder = new HashSet<TempOrder>();
            this.TempOrder1 = new HashSet<TempOrder>();
            this.TempOrder2 = new HashSet<TempOrder>();
            this.USERS_DO = new HashSet<USERS_DO>();
            this.USERS_PAYMENTS = new HashSet<USERS_PAYMENTS>();
            this.USERS_PAYMENTS1 = new HashSet<USERS_PAYMENTS>();
            this.UTILIZABLE_EXIT_ASSIGNMENT = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT>();
            this.WAITER_CALL = new HashSet<WAITER_CALL>();
            this.WARE_RECEIPT = new HashSet<WARE_RECEIPT>();
        }
    
        /// <summary>
        /// The key is a non-nullable int, so it reads 0 on a new instance until it is set.
        /// </summary>
        public int USERS_ID { get; set; }
        /// <summary>
        /// Nullable, unlike USER_GROUP.USER_GROUP_ID, so a user can hold no group value at all.
        /// </summary>
        public Nullable<int> USER_GROUP_ID { get; set; }
        public string USERS_NAME_VC { get; set; }
        public string USERS_DESCRIPTION_VC { get; set; }
        public string USERS_FULL_NAME_VC { get; set; }
        public string USERS_ADDRESS_VC { get; set; }
        public string USERS_TELL_VC { get; set; }
        public string USERS_PASSWORD_VC { get; set; }
        /// <summary>
        /// These flags have three states. Null is distinct from false, and a test such as
        /// USERS_ENABLE == true yields false for both null and false.
        /// </summary>
        public Nullable<bool> USERS_ENABLE { get; set; }
        public Nullable<bool> USERS_LOGIN_BL { get; set; }
        public Nullable<bool> USERS_CONSOL_ONLY_BL { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        /// <summary>
        /// Null means no token is stored, and Guid.Empty is a separate, non-null value.
        /// </summary>
        public Nullable<System.Guid> LoginToken { get; set; }
        public Nullable<bool> SendSMS { get; set; }
        /// <summary>
        /// No check here ties this to SendSMS, so SendSMS can be true while SMSMobile is null.
        /// </summary>
        public string SMSMobile { get; set; }
    
        /// <summary>
        /// The virtual single references are not created by the constructor, so they stay null
        /// until assigned or loaded.
        /// </summary>
        public virtual ACCOUNT ACCOUNT { get; set; }
        /// <summary>
        /// Collection setters are public, so a caller may replace a set or assign null; the
        /// constructor's empty sets are only the starting state.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<ACCOUNTING_BILL> ACCOUNTING_BILL { get; set; }
        public virtual System.Collections.Generic.ICollection<ACCOUNTING_BILL> ACCOUNTING_BILL1 { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual System.Collections.Generic.ICollection<ControlCenterBranchUsers> ControlCenterBranchUsers { get; set; }
        public virtual System.Collections.Generic.ICollection<ControlCenterCentralUsers> ControlCenterCentralUsers { get; set; }
        public virtual System.Collections.Generic.ICollection<COST_FACTURE> COST_FACTURE { get; set; }
        public virtual System.Collections.Generic.ICollection<COST_FACTURE> COST_FACTURE1 { get; set; }
        public virtual System.Collections.Generic.ICollection<DISCOUNT_CARD> DISCOUNT_CARD { get; set; }
        public virtual System.Collections.Generic.ICollection<DISCOUNT_CARD> DISCOUNT_CARD1 { get; set; }
        public virtual System.Collections.Generic.ICollection<FACTURE> FACTURE { get; set; }
        public virtual System.Collections.Generic.ICollection<FACTURE> FACTURE1 { get; set; }
        public virtual System.Collections.Generic.ICollection<FACTURE> FACTURE2 { get; set; }
        public virtual System.Collections.Generic.ICollection<FACTURE_INCHARGE> FACTURE_INCHARGE { get; set; }
        public virtual System.Collections.Generic.ICollection<ItemRequests> ItemRequests { get; set; }
        public virtual System.Collections.Generic.ICollection<PAYMENT_BILL> PAYMENT_BILL { get; set; }
        public virtual System.Collections.Generic.ICollection<PAYMENT_BILL> PAYMENT_BILL1 { get; set; }
        public virtual System.Collections.Generic.ICollection<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
        public virtual System.Collections.Generic.ICollection<RECEIPT_BILL> RECEIPT_BILL { get; set; }
        public virtual System.Collections.Generic.ICollection<RECEIPT_BILL> RECEIPT_BILL1 { get; set; }
        public virtual System.Collections.Generic.ICollection<RESERVATION> RESERVATION { get; set; }
        public virtual System.Collections.Generic.ICollection<RESERVATION> RESERVATION1 { get; set; }
        public virtual System.Collections.Generic.ICollection<ReservationHistory> ReservationHistory { get; set; }
        public virtual System.Collections.Generic.ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
        public virtual System.Collections.Generic.ICollection<Session> Session { get; set; }
        public virtual System.Collections.Generic.ICollection<TempOrder> TempOrder { get; set; }
        public virtual System.Collections.Generic.ICollection<TempOrder> TempOrder1 { get; set; }
        public virtual System.Collections.Generic.ICollection<TempOrder> TempOrder2 { get; set; }
        public virtual USER_GROUP USER_GROUP { get; set; }
        public virtual System.Collections.Generic.ICollection<USERS_DO> USERS_DO { get; set; }
        public virtual System.Collections.Generic.ICollection<USERS_PAYMENTS> USERS_PAYMENTS { get; set; }
        public virtual System.Collections.Generic.ICollection<USERS_PAYMENTS> USERS_PAYMENTS1 { get; set; }
        public virtual System.Collections.Generic.ICollection<UTILIZABLE_EXIT_ASSIGNMENT> UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
        public virtual System.Collections.Generic.ICollection<WAITER_CALL> WAITER_CALL { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_RECEIPT> WARE_RECEIPT { get; set; }
    }
}
