/*
 * Holds a whole facture for transport: header fields such as dates, delivery, payment breakdown,
 * tax and discount totals, the member, and the list of its container lines. Nearly every scalar
 * field is nullable, so an unset value stays null. IsEdited and GuestCount are plain types and
 * default to false and zero. The constructor sets FactureContainers to an empty list, while Member
 * has no default and stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Sender.DTO
{
    public class FactureDto
    {
        public FactureDto()
        {
            FactureContainers = new List<FactureContainerDto>();
        }
        public int Id { get; set; }
        public int? UserId { get; set; }
        public int? MemberId { get; set; }
        /// <summary>
        /// Percentages on this type are int, unlike the double percentages on FactureContainerDto.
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
        /// <summary>
        /// The payment split is carried here: the company card and bank POS amounts, each with its
        /// own card or device id.
        /// </summary>
        public int? PaidOffByCompanyCardPrice { get; set; }
        public int? PaidOffByBankPosPrice { get; set; }
        public int? BankPosId { get; set; }
        public int? CompanyCardId { get; set; }
        /// <summary>
        /// Totals for wares, descriptions, taxes, rounding and the final price are carried as
        /// given, and this type computes none of them.
        /// </summary>
        public int? WaresTotalPrice { get; set; }
        public int? DescriptionsTotalPrice { get; set; }
        public int? ServiceTaxPrice { get; set; }
        public int? TaxPrice { get; set; }
        public int? RoundedPrice { get; set; }
        public int? TotalPrice { get; set; }
        public bool? HasDiscountGroup { get; set; }
        public int? SourceTypeId { get; set; }
        public int? ServerId { get; set; }
        public int? PayoffUserId { get; set; }
        private int? InOutKind { get; set; }
        public int? ExtraPaymentPrice { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public int? DeliveryPaymentDiscountPrice { get; set; }
        public int? DeliveryPaymentTaxPrice { get; set; }
        public int? WareDefaultDiscountTotalPrice { get; set; }
        public int? DiscountSourceTypeId { get; set; }
        public string KitchenDescription { get; set; }
        public bool IsEdited { get; set; }
        public List<FactureContainerDto> FactureContainers { get; set; }
        public MemberDto Member { get; set; }
        public int GuestCount { get; set; }
    }
}
