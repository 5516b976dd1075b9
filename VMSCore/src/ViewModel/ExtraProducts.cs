/*
 * Describes an extra item on an order by id, title, quantity, price and its order link id.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ExtraProducts
    {
        [JsonProperty("id")] public int Id { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("quantity")] public int Quantity { get; set; }

        [JsonProperty("price")] public int Price { get; set; }

        [JsonProperty("orderProductExtraId")] public int OrderProductExtraId { get; set; }

        /// <summary>
        /// Mapped from the capitalized key Discount and nullable, so a missing key leaves null
        /// rather than zero.
        /// </summary>
        [JsonProperty("Discount")] public int? Discount { get; set; }
    }
}
