/*
 * A reservation holding reserver contact details, guest count, ceremony type and a time window. It
 * also records earnest money with its date and user, and payment split across cash, bank POS and
 * company card. Discount, service and extra percent are kept alongside. The constructor starts all
 * five child collections empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class RESERVATION
{
    public RESERVATION()
    {
        FACTURE = new HashSet<FACTURE>();
        ReservationHistory = new HashSet<ReservationHistory>();
        TempOrder = new HashSet<TempOrder>();
        FACTURE_OUTPUT = new HashSet<FACTURE_OUTPUT>();
        RESERVATION_CONTAINER = new HashSet<RESERVATION_CONTAINER>();
    }

    public int RESERVATION_ID { get; set; }

    public int USER_ID { get; set; }

    /// <summary>
    /// Non-nullable, while the from and to times below are nullable, so a creation time always
    /// carries a value but the window may be missing.
    /// </summary>
    public DateTime RESERVATION_CREATE_DATETIME_DT { get; set; }

    /// <summary>
    /// Active and done are two separate flags; this class enforces no link between them.
    /// </summary>
    public bool RESERVATION_IS_ACTIVE_BL { get; set; }

    public string RESERVATION_RESERVER_NAME_VC { get; set; }

    public string RESERVATION_RESERVER_TELL_VC { get; set; }

    public string RESERVATION_RESERVER_MOBILE_VC { get; set; }

    public string RESERVATION_RESERVER_ADDRESS_VC { get; set; }

    public int RESERVATION_EARNEST_MONEY_IN { get; set; }

    public bool RESERVATION_IS_DONE_BL { get; set; }

    public bool RESERVATION_SALOON_BL { get; set; }

    public bool RESERVATION_IS_ALARM_ACTIVE_BL { get; set; }

    public DateTime? RESERVATION_ALARM_DATATIME_DT { get; set; }

    /// <summary>
    /// An integer percent; this class does not apply it to any price.
    /// </summary>
    public int RESERVATION_EXTRA_PERCENT_IN { get; set; }

    public int RESERVATION_GUEST_COUNT_IN { get; set; }

    public string RESERVATION_DESCRIPTION_VC { get; set; }

    public string RESERVATION_RESERVER_MELLICODE_VC { get; set; }

    public int RESERVATION_CEREMONY_TYPE_ID { get; set; }

    public DateTime? RESERVATION_FROM_DATETIME_DT { get; set; }

    public DateTime? RESERVATION_TO_DATETIME_DT { get; set; }

    /// <summary>
    /// Cash, POS and company card amounts are separate nullable ints; nothing here sums them or
    /// checks them against a total.
    /// </summary>
    public int? RESERVATION_CASH_PRICE_IN { get; set; }

    public int? RESERVATION_BANK_POS_PRICE_IN { get; set; }

    public int? RESERVATION_BANK_POS_ID { get; set; }

    public int? RESERVATION_Discount { get; set; }

    public int? RESERVATION_Service { get; set; }

    public int? MemberId { get; set; }

    public DateTime? EarnestMoneyDate { get; set; }

    public int? EarnestMoneyUserId { get; set; }

    public int? CompanyCardId { get; set; }

    public int? CompanyCardPrice { get; set; }

    /// <summary>
    /// Held as a byte array; nothing in this class sets or compares it.
    /// </summary>
    public byte[] RowVersion { get; set; }

    public virtual COMPANY_CARD COMPANY_CARD { get; set; }

    public virtual ICollection<FACTURE> FACTURE { get; set; }

    public virtual RESERVATION_CEREMONY_TYPE RESERVATION_CEREMONY_TYPE { get; set; }

    public virtual USERS USERS { get; set; }

    public virtual USERS USERS1 { get; set; }
    
    public virtual ICollection<ReservationHistory> ReservationHistory { get; set; }

    public virtual ICollection<TempOrder> TempOrder { get; set; }

    public virtual ICollection<FACTURE_OUTPUT> FACTURE_OUTPUT { get; set; }

    public virtual ICollection<RESERVATION_CONTAINER> RESERVATION_CONTAINER { get; set; }
}
