using System.Collections.Generic;
using Zennenex.POS.Online.Core.Enums;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class OrderDto
    {
        public string InterfaceKey { get; set; }
        public string Name { get; set; }
        public string MobileNo { get; set; }
        public string Address { get; set; }
        public int? RegionId { get; set; }
        /// <summary>
        /// The only required field. If it is never set, it holds the enum's zero value.
        /// </summary>
        public PaymentMethodType PaymentMethod { get; set; }
        public DeliveryPlace? DeliveryPlace { get; set; }
        public int? BankPosId { get; set; }
        public int? StationId { get; set; }
        public int? FactureNo { get; set; }
        public string Description { get; set; }
        public int? TotalPrice { get; set; }
        public int? TotalDiscountPrice { get; set; }
        public int? TotalTaxPrice { get; set; }
        /// <summary>
        /// OrderDetails is null unless it is set, and nothing here makes it an empty list.
        /// </summary>
        public List<OrderDetailDto> OrderDetails { get; set; }
    }
}
