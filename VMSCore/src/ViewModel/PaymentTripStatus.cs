/*
 * Reports a trip payment outcome: the success flag, the trip id and a long payment id.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class PaymentTripStatus
    {
        [JsonProperty("success")]
        public bool Result { get; set; }

        [JsonProperty("id")]
        public int TripId { get; set; }

        [JsonProperty("payment_id")]
        public long PaymentId { get; set; }
    }
}
