using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// An online order with its items.
    /// </summary>
    public class OnlineOrderDto
    {
        public OnlineOrderDto()
        {
            OnlineOrderDetails = new List<OnlineOrderDetailDto>();
        }
        public int Id { get; set; }
        public int? OnlineInterfaceId { get; set; }
        /// <summary>
        /// A required raw byte, so an unset status reads 0; its values are not named in this class.
        /// </summary>
        public byte OrderStatus { get; set; }
        public DateTime? DateCreated { get; set; }
        public DateTime? DateChecked { get; set; }
        public int? MemberId { get; set; }
        public int? AddressId { get; set; }
        /// <summary>
        /// A raw byte like DeliveryPlace; its values are not named here.
        /// </summary>
        public byte? PaymentMethod { get; set; }
        public bool? IsReportedToServer { get; set; }
        public string CauseOfRejectComment { get; set; }
        public int? FactureId { get; set; }
        public int? RegionId { get; set; }
        public int? DeliveryPrice { get; set; }
        public int? DiscountPrice { get; set; }
        public int? TotalPrice { get; set; }
        public int? TaxPercent { get; set; }
        public string Description { get; set; }
        public int? ForeignId { get; set; }
        public int? BankPosId { get; set; }
        /// <summary>
        /// A plain int here, while FactureDto uses the ServiceType enum, so moving it across needs
        /// a cast.
        /// </summary>
        public int? ServiceKind { get; set; }
        public byte? DeliveryPlace { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsPaidOff { get; set; }
        public int? CouponId { get; set; }
        public int? TaxPrice { get; set; }
        public int? TableId { get; set; }
        public int? StationId { get; set; }
        public List<OnlineOrderDetailDto> OnlineOrderDetails { get; set; }
    }
}
