/*
 * Follows PAYMENT_BILL's shape for money received. It carries a serial number within a financial
 * year, payer and receiver accounts, cash amount, saved state with saver, a type and a foreign id.
 * The constructor starts the incoming check set empty; unlike PAYMENT_BILL there is no outgoing
 * check collection.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class RECEIPT_BILL
{
    public RECEIPT_BILL()
    {
        INCOMING_CHECK = new HashSet<INCOMING_CHECK>();
    }

    public int RECEIPT_BILL_ID { get; set; }

    public int FINANCIAL_YEAR_ID { get; set; }

    public int RECEIPT_BILL_SERIAL_NUMBER_IN { get; set; }

    public int RECEIPT_BILL_OWNER_ID { get; set; }

    public DateTime? RECEIPT_BILL_TIMEDATE_DT { get; set; }

    public int PAYER_ACCOUNT_ID { get; set; }

    public int RECIEVER_ACCOUNT_ID { get; set; }

    public long? RECEIPT_BILL_CASH_PRICE_IN { get; set; }

    public bool RECEIPT_BILL_IS_SAVED_BL { get; set; }

    public int? RECEIPT_BILL_SAVER_ID { get; set; }

    public DateTime? RECEIPT_BILL_SAVE_DATETIME_DT { get; set; }

    public string RECEIPT_BILL_DESCRIPTION_VC { get; set; }

    public int? RECEIPT_BILL_TYPE { get; set; }

    public int? FOREIGN_ID { get; set; }

    /// <summary>
    /// A flag PAYMENT_BILL lacks; as a plain bool it starts false on a new bill.
    /// </summary>
    public bool IS_SALE_FACTURE_ARCHIVED_BL { get; set; }

    public virtual ACCOUNT ACCOUNT { get; set; }

    public virtual ACCOUNT ACCOUNT1 { get; set; }

    public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }

    public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK { get; set; }

    public virtual USERS USERS { get; set; }

    public virtual USERS USERS1 { get; set; }
}
