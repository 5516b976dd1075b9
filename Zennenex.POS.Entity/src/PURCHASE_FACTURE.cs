/*
 * A purchase invoice from a seller account in a financial year, with number, date, discount, paid
 * state, transport cost and branch ids. Separate nullable flags and dates record whether inventory
 * and accounting have stored it. The constructor starts item requests, lines and return invoices
 * as empty sets, so a new invoice can take children at once.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class PURCHASE_FACTURE
{
    public PURCHASE_FACTURE()
    {
        ItemRequests = new HashSet<ItemRequests>();
        PURCHASE_FACTURE_CONTAINER = new HashSet<PURCHASE_FACTURE_CONTAINER>();
        RETURN_PURCHASE_FACTURE = new HashSet<RETURN_PURCHASE_FACTURE>();
    }

    public int PURCHASE_FACTURE_ID { get; set; }

    public int FINANCIAL_YEAR_ID { get; set; }

    public int PURCHASE_FACTURE_NUMBER_IN { get; set; }

    public DateTime? PURCHASE_FACTURE_TIMEDATE_DT { get; set; }

    public int PURCHASE_FACTURE_OWNER_ID { get; set; }

    public int PURCHASE_FACTURE_SELLER_ACCOUNT_ID { get; set; }

    /// <summary>
    /// A discount on the whole invoice, separate from ITEM_DISCOUNT_IN on each container row.
    /// </summary>
    public int? PURCHASE_FACTURE_DISCOUNT_IN { get; set; }

    public bool PURCHASE_FACTURE_IS_PAID_BL { get; set; }

    public DateTime? PURCHASE_FACTURE_PAID_TIMEDATE_DT { get; set; }

    public string PURCHASE_FACTURE_DESCRIPTION_VC { get; set; }

    /// <summary>
    /// Nullable flag with its own date field; this class does not tie the flag and the date
    /// together.
    /// </summary>
    public bool? IsInventorySaved { get; set; }

    public DateTime? InventorySaveDate { get; set; }

    public bool? IsAccountingSaved { get; set; }

    public DateTime? AccountingSaveDate { get; set; }

    public int? BranchId { get; set; }

    public int? BranchEntityId { get; set; }

    public int? PURCHASE_FACTURE_TransportationCost_IN { get; set; }

    public virtual ACCOUNT ACCOUNT { get; set; }

    public virtual Branches Branches { get; set; }

    public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }

    public virtual ICollection<ItemRequests> ItemRequests { get; set; }

    public virtual ICollection<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }

    public virtual USERS USERS { get; set; }
    
    public virtual ICollection<RETURN_PURCHASE_FACTURE> RETURN_PURCHASE_FACTURE { get; set; }
}
