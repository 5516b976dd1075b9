using System.Collections.Generic;

namespace Zennenex.POS.Online.Api.Dtos
{
    public class WareDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Ingredients { get; set; }
        public string Nutrition { get; set; }
        public int Price { get; set; }
        public string ImageId { get; set; }
        /// <summary>
        /// Copied from the menu row's day code; DateHelper reads 0 as Sunday.
        /// </summary>
        public byte DayOfWeek { get; set; }
        public int DiscountPercent { get; set; }
        /// <summary>
        /// The amount taken off Price, not the price after the discount.
        /// </summary>
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public IEnumerable<int> WareExtras { get; set; }
    }
}
