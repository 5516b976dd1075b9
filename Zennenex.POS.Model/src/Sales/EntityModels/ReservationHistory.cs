/*
 * Entity mapped to ReservationHistory. It holds one snapshot of a reservation's contact, schedule,
 * guest and payment fields together with its item rows in ReservationItemHistories. Id is the key
 * by EF convention, since no Key attribute is given. Money fields are plain ints, and the
 * payment-split fields are nullable so that an unused payment method can stay null rather than
 * zero.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ReservationHistory")]
    public class ReservationHistory
    {
        /// <summary>
        /// The items collection starts as an empty set, so callers can add ReservationItemHistory
        /// rows at once without a null check.
        /// </summary>
        public ReservationHistory()
        {
            this.ReservationItemHistories = new HashSet<ReservationItemHistory>();
        }

        public int Id { get; set; }

        public int ReservationId { get; set; }

        public int UserId { get; set; }

        public DateTime CreatedOn { get; set; }

        public bool IsActive { get; set; }

        public string ReservationName { get; set; }

        public string Tell { get; set; }

        public string Mobile { get; set; }

        public string Address { get; set; }

        public int EarnestMoney { get; set; }

        public bool IsDone { get; set; }

        public bool IsSaloon { get; set; }

        public bool IsAlarmActive { get; set; }

        /// <summary>
        /// Nullable so that a reservation without an alarm stores null here rather than a
        /// placeholder date.
        /// </summary>
        public DateTime? AlarmDate { get; set; }

        public int ExtraPrice { get; set; }

        public int GuestCount { get; set; }

        public string Description { get; set; }

        public string NationalCode { get; set; }

        public int CeremonyTypeId { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public int? CashPrice { get; set; }

        public int? BankPosPrice { get; set; }

        public int? BankPosId { get; set; }

        public int? Discount { get; set; }

        public int? Service { get; set; }

        public int? MemberId { get; set; }

        public DateTime? EarnestMoneyDate { get; set; }

        public int? EarnestMoneyUserId { get; set; }

        public int? CompanyCardId { get; set; }

        public int? CompanyCardPrice { get; set; }

        /// <summary>
        /// Virtual so EF can override it with a lazy-loading proxy when that is enabled.
        /// </summary>
        public virtual ICollection<ReservationItemHistory> ReservationItemHistories { get; set; }
    }
}
