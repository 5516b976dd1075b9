/*
 * Describes one ordered product line with its ids, title, quantity, barcode, price, a double vat
 * value and optional discounts.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Products
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// clientFoodId is read as a string, unlike the int Id.
        /// </summary>
        [JsonProperty("clientFoodId")]
        public string ClientFoodId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("barcode")]
        public string Barcode { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("vat")]
        public double Tax { get; set; }

        [JsonProperty("orderProductId")]
        public int OrderProductId { get; set; }

        /// <summary>
        /// Discount, DiscountPerUnit and ParentProductId are nullable, so a missing or null key
        /// stays null instead of becoming zero.
        /// </summary>
        [JsonProperty("discount")] public int? Discount { get; set; }

        [JsonProperty("discountPerUnit")] public int? DiscountPerUnit { get; set; }

        [JsonProperty("parentId")] public int? ParentProductId { get; set; }
    }
}
