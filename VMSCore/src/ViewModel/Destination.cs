/*
 * Describes a trip endpoint by title, phone, address text and a nested Location; ExpressTrip uses
 * it as its destination.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Destination
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("location")]
        public Location Location { get; set; }
    }
}
