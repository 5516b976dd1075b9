using System;
using System.Collections.Generic;
using Zennenex.POS.Model.Sales.Enums;

namespace Zennenex.POS.Model.CallCenter.DTO
{
    /// <summary>
    /// A call-center order as the server pushes it to a branch's receiver service.
    /// </summary>
    public class CallCenterFactureDto
    {
        public int Id { get; set; }
        /// <summary>
        /// Uses the sales ServiceType enum; the Tel value in SourceTypes' file is
        /// ServiceType.Delivery.
        /// </summary>
        public ServiceType ServiceKind { get; set; }
        public DateTime Date { get; set; }
        public string Descriptions { get; set; }
        public int? MemberId { get; set; }
        public string Address { get; set; }
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        /// <summary>
        /// TotalPrice and DriverSharePrice are nullable, so a receiver must handle an order that
        /// arrives without them.
        /// </summary>
        public int? TotalPrice { get; set; }
        public int? DriverSharePrice { get; set; }
        public int UserId { get; set; }
        public int RoundedPrice { get; set; }
        /// <summary>
        /// Nullable, so an order can arrive with no branch set.
        /// </summary>
        public int? BranchId { get; set; }
        public List<CallCenterFactureContainerDto> CallCenterFactureContainers { get; set; }
    }
}
