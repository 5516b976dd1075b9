using System;
using System.Collections.Generic;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// An order taken at the call center (CallCenterFactures), sent to one branch; its progress
    /// there is kept in CallCenterFactureStatuses.
    /// </summary>
    public class CallCenterFacture
    {
        /// <summary>
        /// Starts the three collections empty so items, log entries and branch statuses can be
        /// added before the order is saved.
        /// </summary>
        public CallCenterFacture()
        {
            CallCenterFactureContainers = new HashSet<CallCenterFactureContainer>();
            CallCenterFactureLogs = new HashSet<CallCenterFactureLog>();
            CallCenterFactureStatuses = new HashSet<CallCenterFactureStatus>();
        }

        public int Id { get; set; }
        public int ServiceKind { get; set; }
        public DateTime Date { get; set; }
        public string Descriptions { get; set; }
        public int? MemberId { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Prices are whole ints.
        /// </summary>
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        /// <summary>
        /// Each percent is stored beside its amount, so an edit to a percent must also rewrite its
        /// price.
        /// </summary>
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        /// <summary>
        /// Unlike the prices above, TotalPrice and DriverSharePrice are nullable and may be unset.
        /// </summary>
        public int? TotalPrice { get; set; }
        public int? DriverSharePrice { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Each flag has a nullable date that can stay empty until the flag is set.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
        public bool IsDelivered { get; set; }
        public DateTime? DeliverDate { get; set; }
        public int RoundedPrice { get; set; }
        public bool IsPaidOff { get; set; }
        public DateTime? PayoffDate { get; set; }
        /// <summary>
        /// Nullable, so an order can exist with no branch set.
        /// </summary>
        public int? BranchId { get; set; }

        public virtual ICollection<CallCenterFactureContainer> CallCenterFactureContainers { get; set; }
        public virtual ICollection<CallCenterFactureLog> CallCenterFactureLogs { get; set; }
        public virtual ICollection<CallCenterFactureStatus> CallCenterFactureStatuses { get; set; }
        public virtual Member Member { get; set; }
        public virtual User User { get; set; }
    }
}
