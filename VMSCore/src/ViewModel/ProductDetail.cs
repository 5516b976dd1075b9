/*
 * Describes one product with its confirmed price, container price and description, next to
 * nullable unconfirmed values for the same fields.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ProductDetail
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("containerPrice")]
        public int ContainerPrice { get; set; }

        /// <summary>
        /// The nullable fields stay null when their keys are missing or null, which keeps "no
        /// value" distinct from zero.
        /// </summary>
        [JsonProperty("discount")]
        public int? Discount { get; set; }

        [JsonProperty("unConfirmedPrice")]
        public int? UnConfirmedPrice { get; set; }


        [JsonProperty("unConfirmedContainerPrice")]
        public int? UnConfirmedContainerPrice { get; set; }

        [JsonProperty("unConfirmedDescription")]
        public string UnConfirmedDescription { get; set; }
    }
}
