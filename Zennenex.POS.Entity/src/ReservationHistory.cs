/*
 * Records one history entry for a reservation. It holds the user id and CreatedOn, the contact,
 * guest, alarm and date-range details, the payment fields, and its ware lines in
 * ReservationItemHistory. The constructor starts that collection empty so lines can be added at
 * once. Unset value-type fields such as EarnestMoney and GuestCount default to zero, and the
 * Nullable ones default to null.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class ReservationHistory
    {
        public ReservationHistory()
        {
            this.ReservationItemHistory = new HashSet<ReservationItemHistory>();
        }
        public int Id { get; set; }
        public int ReservationId { get; set; }
        public int UserId { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public bool IsActive { get; set; }
        public string ReservationName { get; set; }
        public string Tell { get; set; }
        public string Mobile { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Money fields are int, so amounts are whole units. EarnestMoney is required, while
        /// CashPrice, BankPosPrice, Discount and Service may be null.
        /// </summary>
        public int EarnestMoney { get; set; }
        public bool IsDone { get; set; }
        public bool IsSaloon { get; set; }
        public bool IsAlarmActive { get; set; }
        /// <summary>
        /// AlarmDate is independent of IsAlarmActive; nothing here requires a date when the alarm
        /// flag is true.
        /// </summary>
        public Nullable<System.DateTime> AlarmDate { get; set; }
        public int ExtraPrice { get; set; }
        public int GuestCount { get; set; }
        public string Description { get; set; }
        public string NationalCode { get; set; }
        public int CeremonyTypeId { get; set; }
        /// <summary>
        /// FromDate and ToDate are both optional and unchecked against each other, so a ToDate
        /// earlier than FromDate can be stored.
        /// </summary>
        public Nullable<System.DateTime> FromDate { get; set; }
        public Nullable<System.DateTime> ToDate { get; set; }
        public Nullable<int> CashPrice { get; set; }
        public Nullable<int> BankPosPrice { get; set; }
        public Nullable<int> BankPosId { get; set; }
        public Nullable<int> Discount { get; set; }
        public Nullable<int> Service { get; set; }
        public Nullable<int> MemberId { get; set; }
        public Nullable<System.DateTime> EarnestMoneyDate { get; set; }
        public Nullable<int> EarnestMoneyUserId { get; set; }
        public Nullable<int> CompanyCardId { get; set; }
        public Nullable<int> CompanyCardPrice { get; set; }

        public virtual COMPANY_CARD COMPANY_CARD { get; set; }
        public virtual RESERVATION RESERVATION { get; set; }
        public virtual RESERVATION_CEREMONY_TYPE RESERVATION_CEREMONY_TYPE { get; set; }
        public virtual USERS USERS { get; set; }
        public virtual ICollection<ReservationItemHistory> ReservationItemHistory { get; set; }
    }
}
