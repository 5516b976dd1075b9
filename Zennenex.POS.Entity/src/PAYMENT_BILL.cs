/*
 * A payment bill within a financial year. It carries a serial number, payer and receiver accounts,
 * cash amount, saved state with saver and save time, a type and a foreign id. The constructor
 * starts both the incoming and outgoing check sets empty, so checks can be attached to a new bill
 * directly.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class PAYMENT_BILL
{
    public PAYMENT_BILL()
    {
        INCOMING_CHECK = new HashSet<INCOMING_CHECK>();
        OUTGOING_CHECK = new HashSet<OUTGOING_CHECK>();
    }

    public int PAYMENT_BILL_ID { get; set; }

    public int FINANCIAL_YEAR_ID { get; set; }

    public int PAYMENT_BILL_SERIAL_NUMBER_IN { get; set; }

    public int PAYMENT_BILL_OWNER_ID { get; set; }

    public DateTime? PAYMENT_BILL_TIMEDATE_DT { get; set; }

    public int RECIEVER_ACCOUNT_ID { get; set; }

    public int PAYER_ACCOUNT_ID { get; set; }

    /// <summary>
    /// Holds the cash amount separately from the attached check rows, which carry their own prices.
    /// </summary>
    public long? PAYMENT_BILL_CASH_PRICE_IN { get; set; }

    public bool PAYMENT_BILL_IS_SAVED_BL { get; set; }

    public int? PAYMENT_BILL_SAVER_ID { get; set; }

    public DateTime? PAYMENT_BILL_SAVE_TIMEDATE_DT { get; set; }

    public string PAYMENT_BILL_DESCRIPTION_VC { get; set; }

    public int? PAYMENT_BILL_TYPE { get; set; }

    public int? FOREIGN_ID { get; set; }

    public virtual ACCOUNT ACCOUNT { get; set; }

    public virtual ACCOUNT ACCOUNT1 { get; set; }

    public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }

    public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK { get; set; }

    public virtual ICollection<OUTGOING_CHECK> OUTGOING_CHECK { get; set; }

    public virtual USERS USERS { get; set; }

    public virtual USERS USERS1 { get; set; }
}
