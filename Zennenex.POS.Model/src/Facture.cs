/*
 * Facture links a user, a member, a branch and a source type, holds its FactureContainer rows, and
 * stores percent fields next to price fields. Almost every field is nullable, so a Facture can be
 * saved half filled, and readers of TotalPrice or any percent must handle null. None of the prices
 * or totals are calculated here. The call center types attach to it through CallCenterLogs and
 * CallCenterFactures.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class Facture
    {
        public Facture()
        {
            // InOutKind and ExtraPaymentPrice are private, so only members declared inside Facture
            // can touch them; this constructor gives them their starting values, 1 and 0.
            this.InOutKind = 1;
            this.ExtraPaymentPrice = 0;
            // The three collections start empty, so containers and call center records can be
            // added to a new Facture directly.
            CallCenterLogs = new HashSet<CallCenterFactureLog>();
            FactureContainers = new HashSet<FactureContainer>();
            CallCenterFactures = new HashSet<CallCenterFacture>();
        }

        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? MemberId { get; set; }
        /// <summary>
        /// DiscountPercent and DiscountPrice, ServiceTaxPercent and ServiceTaxPrice, and TaxPercent
        /// and TaxPrice are stored independently; the class never derives one from the other, so
        /// update both together.
        /// </summary>
        public int? DiscountPercent { get; set; }
        public bool? IsDeleted { get; set; }
        public int? ServiceKind { get; set; }
        public DateTime? Date { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string Address { get; set; }
        public string Descriptions { get; set; }
        public bool? IsPaidOff { get; set; }
        public int? DeliveryPaymentPrice { get; set; }
        public int? ServiceTaxPercent { get; set; }
        public int? FactureOutputId { get; set; }
        public int? FacturePrintCount { get; set; }
        public DateTime? PayoffDate { get; set; }
        public bool? IsDelivered { get; set; }
        public DateTime? DeliverDate { get; set; }
        public int? OrderPrintCount { get; set; }
        public bool? IsDebit { get; set; }
        public int? FinancialYearId { get; set; }
        public int? DriverSharePrice { get; set; }
        public int? GarconId { get; set; }
        public int? TaxPercent { get; set; }
        public bool? IsSavedForAccounting { get; set; }
        public bool? IsReserved { get; set; }
        public int? ReservationId { get; set; }
        public int? EarnestMoneyPrice { get; set; }
        public int? DiscountPrice { get; set; }
        public string ReadySmsNumber { get; set; }
        public int? PaidOffByCompanyCardPrice { get; set; }
        public int? PaidOffByBankPosPrice { get; set; }
        public int? BankPosId { get; set; }
        public int? CompanyCardId { get; set; }
        /// <summary>
        /// WaresTotalPrice, DescriptionsTotalPrice, RoundedPrice and TotalPrice are stored
        /// integers, not computed from FactureContainers; after the containers change, the totals
        /// keep their old values until something writes them.
        /// </summary>
        public int? WaresTotalPrice { get; set; }
        public int? DescriptionsTotalPrice { get; set; }
        public int? ServiceTaxPrice { get; set; }
        public int? TaxPrice { get; set; }
        public int? RoundedPrice { get; set; }
        public int? TotalPrice { get; set; }
        public bool? HasDiscountGroup { get; set; }
        public int?  SourceTypeId { get; set; }
        public int? ServerId { get; set; }
        private int? InOutKind { get; set; }
        private int? ExtraPaymentPrice { get; set; }
        public int? FACTURE_PAYOFF_USER_ID { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        // Relations

        public virtual ICollection<CallCenterFactureLog> CallCenterLogs { get; set; }
        public virtual ICollection<FactureContainer> FactureContainers { get; set; }
        public virtual FactureSourceType FactureSourceType { get; set; }
        /// <summary>
        /// Facture has two User references, User and USER1, besides the id fields UserId, GarconId
        /// and FACTURE_PAYOFF_USER_ID.
        /// </summary>
        public virtual User User { get; set; }
        public virtual Member Member { get; set; }
        public virtual ICollection<CallCenterFacture> CallCenterFactures { get; set; }
        public virtual User USER1 { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
