/*
 * Defines the data for one account: its ID, number, name, type, parent ID and branch fields, plus
 * navigation properties to related records of about twenty other types. The class has no logic, so
 * nothing here checks that an ID field matches the object in its paired navigation property. The
 * constructor gives every collection an empty set. The two single references, ACCOUNT2 and
 * ACCOUNT_TYPE, start null.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

public class ACCOUNT
{
    /// <summary>
    /// Empty sets let code call Add on a new instance without a null check, though the public
    /// setters still allow a set to be replaced or nulled later. ACCOUNT, ARTICLE and BANK_POS do
    /// not override Equals, so adding the same object twice keeps one entry, while two separate
    /// objects with equal IDs both stay.
    /// </summary>
    public ACCOUNT()
    {
        this.ACCOUNT1 = new HashSet<ACCOUNT>();
        this.ARTICLE = new HashSet<ARTICLE>();
        this.BANK_POS = new HashSet<BANK_POS>();
        this.COMPANY_CARD = new HashSet<COMPANY_CARD>();
        this.COST_FACTURE = new HashSet<COST_FACTURE>();
        this.FACTURE_OUTPUT = new HashSet<FACTURE_OUTPUT>();
        this.INCOMING_CHECK = new HashSet<INCOMING_CHECK>();
        this.INCOMING_CHECK1 = new HashSet<INCOMING_CHECK>();
        this.INVENTORY = new HashSet<INVENTORY>();
        this.MEMBER = new HashSet<MEMBER>();
        this.OUTGOING_CHECK = new HashSet<OUTGOING_CHECK>();
        this.OUTGOING_CHECK1 = new HashSet<OUTGOING_CHECK>();
        this.PAYMENT_BILL = new HashSet<PAYMENT_BILL>();
        this.PAYMENT_BILL1 = new HashSet<PAYMENT_BILL>();
        this.PURCHASE_FACTURE = new HashSet<PURCHASE_FACTURE>();
        this.RECEIPT_BILL = new HashSet<RECEIPT_BILL>();
        this.RECEIPT_BILL1 = new HashSet<RECEIPT_BILL>();
        this.RETURN_PURCHASE_FACTURE = new HashSet<RETURN_PURCHASE_FACTURE>();
        this.USERS = new HashSet<USERS>();
        this.UTILIZABLE_EXIT_ASSIGNMENT = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT>();
    }

    public int ACCOUNT_ID { get; set; }
    public Nullable<int> ACCOUNT_NUMBER_IN { get; set; }
    public string ACCOUNT_NAME_VC { get; set; }
    /// <summary>
    /// This field is not nullable, so a new instance holds 0 until it is set. Setting it does not
    /// update the ACCOUNT_TYPE navigation property.
    /// </summary>
    public int ACCOUNT_TYPE_ID { get; set; }
    public Nullable<int> PARENT_ACCOUNT_ID { get; set; }
    public string ACCOUNT_DESCRIPTION_VC { get; set; }
    public Nullable<int> BranchId { get; set; }
    public Nullable<int> BranchEntityId { get; set; }
    public Nullable<bool> IsDefinedOnServer { get; set; }
    
    /// <summary>
    /// ACCOUNT1 holds other ACCOUNT rows and ACCOUNT2 holds a single one. Nothing in this class
    /// ties either of them to PARENT_ACCOUNT_ID.
    /// </summary>
    public virtual ICollection<ACCOUNT> ACCOUNT1 { get; set; }
    public virtual ACCOUNT ACCOUNT2 { get; set; }
    public virtual ACCOUNT_TYPE ACCOUNT_TYPE { get; set; }
    public virtual ICollection<ARTICLE> ARTICLE { get; set; }
    public virtual ICollection<BANK_POS> BANK_POS { get; set; }
    public virtual ICollection<COMPANY_CARD> COMPANY_CARD { get; set; }
    public virtual ICollection<COST_FACTURE> COST_FACTURE { get; set; }
    public virtual ICollection<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }
    /// <summary>
    /// INCOMING_CHECK and INCOMING_CHECK1 are two separate sets of the same type, as are the
    /// OUTGOING_CHECK, PAYMENT_BILL and RECEIPT_BILL pairs. An item added to one set is not added
    /// to its twin.
    /// </summary>
    public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK { get; set; }
    public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK1 { get; set; }
    public virtual ICollection<INVENTORY> INVENTORY { get; set; }
    public virtual ICollection<MEMBER> MEMBER { get; set; }
    public virtual ICollection<OUTGOING_CHECK> OUTGOING_CHECK { get; set; }
    public virtual ICollection<OUTGOING_CHECK> OUTGOING_CHECK1 { get; set; }
    public virtual ICollection<PAYMENT_BILL> PAYMENT_BILL { get; set; }
    public virtual ICollection<PAYMENT_BILL> PAYMENT_BILL1 { get; set; }
    public virtual ICollection<PURCHASE_FACTURE> PURCHASE_FACTURE { get; set; }
    public virtual ICollection<RECEIPT_BILL> RECEIPT_BILL { get; set; }
    public virtual ICollection<RECEIPT_BILL> RECEIPT_BILL1 { get; set; }
    public virtual ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
    public virtual ICollection<USERS> USERS { get; set; }
    public virtual ICollection<UTILIZABLE_EXIT_ASSIGNMENT> UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
}
}
