using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// One item of an online order with its extras.
    /// </summary>
    public class OnlineOrderDetailDto
    {
        public OnlineOrderDetailDto()
        {
            // Starts empty so items without extras still enumerate.
            OnlineOrderDetailDescriptions = new List<OnlineOrderDetailDescriptionDto>();
        }
        public int Id { get; set; }
        public int? OnlineOrderId { get; set; }
        public int? WareId { get; set; }
        /// <summary>
        /// An int quantity, while invoice rows hold quantity as a double.
        /// </summary>
        public int? Quantity { get; set; }
        public int? Price { get; set; }
        public string Description { get; set; }
        public int? TaxPercent { get; set; }
        public int? DiscountPrice { get; set; }
        public List<OnlineOrderDetailDescriptionDto> OnlineOrderDetailDescriptions { get; set; }
    }
}
