/*
 * JSON model for a trip's id, its status string and the assigned biker.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class TripStatus
    {
        [JsonProperty("id")]
        public int TripId { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("biker")]
        public Allotment BikerInfo { get; set; }
    }
}
