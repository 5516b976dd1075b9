/*
 * Describes a bank POS record tied to an account, to a BankPosTypes row, and optionally to a
 * branch. It collects the factures, online orders, cashier pay-off details and temp orders linked
 * to it.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
public class BANK_POS
{
    public BANK_POS()
    {
        this.FACTURE = new HashSet<FACTURE>();
        this.OnlineOrder = new HashSet<OnlineOrder>();
        this.PayOffDetailCashier = new HashSet<PayOffDetailCashier>();
        this.TempOrder = new HashSet<TempOrder>();
    }

    public int BANK_POS_ID { get; set; }
    public string BANK_POS_NAME_VC { get; set; }
    public string BANK_POS_DESCRIPTION_VC { get; set; }
    public int ACCOUNT_ID { get; set; }
    /// <summary>
    /// This field and Bank_POS_Status are nullable, so each has three states: true, false or null.
    /// Code that reads them must decide how to treat null.
    /// </summary>
    public Nullable<bool> BANK_POS_IS_DEVICE_AVAILABLE_BL { get; set; }
    /// <summary>
    /// The address is stored as free text, and nothing here checks that it parses as an address.
    /// </summary>
    public string BANK_POS_TERMINAL_IP_ADDRESS_VC { get; set; }
    public Nullable<int> BranchId { get; set; }
    public Nullable<int> BranchEntityId { get; set; }
    public Nullable<bool> IsDefinedOnServer { get; set; }
    public int BANK_POS_TYPE_ID { get; set; }
    public Nullable<bool> Bank_POS_Status { get; set; }

    public virtual ACCOUNT ACCOUNT { get; set; }
    public virtual BankPosTypes BankPosTypes { get; set; }
    public virtual Branches Branches { get; set; }
    public virtual ICollection<FACTURE> FACTURE { get; set; }
    public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
    public virtual ICollection<PayOffDetailCashier> PayOffDetailCashier { get; set; }
    public virtual ICollection<TempOrder> TempOrder { get; set; }
}
}
