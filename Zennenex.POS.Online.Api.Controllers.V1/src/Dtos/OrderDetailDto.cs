using System.Collections.Generic;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class OrderDetailDto
    {
        public int? ProductId { get; set; }
        /// <summary>
        /// An int here, while draft lines allow fractional quantities.
        /// </summary>
        public int? Quantity { get; set; }
        public int? Price { get; set; }
        public int? TaxPercent { get; set; }
        public int? TaxPrice { get; set; }
        public int? DiscountPrice { get; set; }
        /// <summary>
        /// Bare extra ids, with no price carried per extra.
        /// </summary>
        public IEnumerable<int> WareExtras { get; set; }
    }
}
