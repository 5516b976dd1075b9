using System;
using System.Collections.Generic;
using Zennenex.POS.Model.Sales.Enums;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// A saved earlier version of an invoice with its rows.
    /// </summary>
    public class FacturePreviousVersionDto
    {
        public FacturePreviousVersionDto()
        {
            // Starts empty so a version without rows still enumerates.
            FactureContainerLastVersions = new List<FactureContainerPreviousVersionDto>();
        }
        public int Id { get; set; }
        public int? VersionNumber { get; set; }
        /// <summary>
        /// Required, so every saved version points at an invoice; VersionNumber may be null.
        /// </summary>
        public int FactureId { get; set; }
        public int? UserId { get; set; }
        public int? MemberId { get; set; }
        public int? DiscountPercent { get; set; }
        /// <summary>
        /// Holds InOutKind, which FactureDto lacks and Facture keeps private.
        /// </summary>
        public int? InOutKind { get; set; }
        public bool? IsDeleted { get; set; }
        public ServiceType? ServiceKind { get; set; }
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
        /// These four totals are not nullable here, unlike on FactureDto, so a null from there
        /// cannot be copied in without a default.
        /// </summary>
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int TaxPrice { get; set; }
        public int? RoundedPrice { get; set; }
        public int? TotalPrice { get; set; }
        public int? ExtraPaymentPrice { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public List<FactureContainerPreviousVersionDto> FactureContainerLastVersions { get; set; }
    }
}
