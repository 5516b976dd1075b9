/*
 * Holds one outgoing check written against a payment bill: its serial number, due and pay dates,
 * amount, status, bank and receiver account ids, and references to the related accounts, status
 * and bill.
 */
using System;

namespace Zennenex.POS.Entity;

public class OUTGOING_CHECK
{
    public int OUTGOING_CHECK_ID { get; set; }

    public int PAYMENT_BILL_ID { get; set; }

    public string OUTGOING_CHECK_SERIAL_NUMBER_VC { get; set; }

    public DateTime? OUTGOING_CHECK_DUE_DATE_DT { get; set; }

    public DateTime? OUTGOING_CHECK_PAY_DATE_DT { get; set; }

    /// <summary>
    /// A nullable long, so the amount can be left unset and can go beyond the int range.
    /// </summary>
    public long? OUTGOING_CHECK_PRICE_IN { get; set; }

    public int OUTGOING_CHECK_STATUS_IN { get; set; }

    public int BANK_ACCOUNT_ID { get; set; }

    public int RECIEVER_ACCOUNT_ID { get; set; }

    public int? OUTGOING_CHECK_PAGE_NUMBER_IN { get; set; }

    public string OUTGOING_CHECK_DESCRIPTION_VC { get; set; }

    public virtual ACCOUNT ACCOUNT { get; set; }

    public virtual ACCOUNT ACCOUNT1 { get; set; }

    public virtual CHECK_STATUS CHECK_STATUS { get; set; }

    public virtual PAYMENT_BILL PAYMENT_BILL { get; set; }
}
