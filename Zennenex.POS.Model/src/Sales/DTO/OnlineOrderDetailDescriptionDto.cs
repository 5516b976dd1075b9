using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.Sales.DTO
{
    /// <summary>
    /// One extra of an online order item.
    /// </summary>
    public class OnlineOrderDetailDescriptionDto
    {
        public int Id { get; set; }
        public int? OnlineOrderDetailId { get; set; }
        public int? DescriptionId { get; set; }
    }
}
