/*
 * Identifies a customer by name, customer id, rank and phone, all read as strings from lower-case
 * JSON keys.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Customer
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("customerId")]
        public string CustomerId { get; set; }

        [JsonProperty("rank")]
        public string Rank { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }
    }
}
