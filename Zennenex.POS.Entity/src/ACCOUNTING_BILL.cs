/*
 * Holds the header of one accounting bill: its financial year, serial number, owner and save
 * state. Its ARTICLE rows are gathered in a set that starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
public class ACCOUNTING_BILL
{
    public ACCOUNTING_BILL()
    {
        this.ARTICLE = new HashSet<ARTICLE>();
    }

    public int ACCOUNTING_BILL_ID { get; set; }
    public int FINANCIAL_YEAR_ID { get; set; }
    public int ACCOUNTING_BILL_SERIAL_NUMBER_IN { get; set; }
    public Nullable<System.DateTime> ACCOUNTING_BILL_TIMEDATE_DT { get; set; }
    public Nullable<int> ACCOUNTING_BILL_OWNER_ID { get; set; }
    /// <summary>
    /// This is a plain bool, so a new bill reads false. The saver ID and save time beside it are
    /// nullable, and no code here sets the three together.
    /// </summary>
    public bool ACCOUNTING_BILL_IS_SAVED_BL { get; set; }
    public Nullable<int> ACCOUNTING_BILL_SAVER_ID { get; set; }
    public Nullable<System.DateTime> ACCOUNTING_BILL_SAVE_TIMEDATE_DT { get; set; }
    public string ACCOUNTING_BILL_DESCRIPTION_VC { get; set; }
    
    public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }
    public virtual USERS USERS { get; set; }
    public virtual USERS USERS1 { get; set; }
    public virtual ICollection<ARTICLE> ARTICLE { get; set; }
}
}
