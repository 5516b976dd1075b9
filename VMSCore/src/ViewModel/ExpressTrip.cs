/*
 * Describes one express delivery trip request, nesting Source, Destination, Customer and
 * TripPaymentPrice, with the order details carried as a single string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VMSCore.ViewModel
{
    public class ExpressTrip
    {
        /// <summary>
        /// PreOrder, VehicleType and City are public fields with initializers. A new instance
        /// therefore serializes false, bike and tehran unless they are changed, and deserializing
        /// JSON that lacks these keys keeps those values.
        /// </summary>
        [JsonProperty("preOrder")] public bool PreOrder = false;

        [JsonProperty("code")] public string UserCode { get; set; }

        [JsonProperty("vehicleType")]
        public string VehicleType = "bike";

        [JsonProperty("cityCode")]
        public string City = "tehran";

        [JsonProperty("source")]
        public Source Source { get; set; }

        [JsonProperty("destination")]
        public Destination Destination { get; set; }

        [JsonProperty("customer")]
        public Customer Customer { get; set; }

        [JsonProperty("order")]
        public string OrderDetailString { get; set; }

        [JsonProperty("time_to_arrive")]
        public string ArriveTime { get; set; }

        [JsonProperty("statusDate")] public string StatusDate { get; set; }

        [JsonProperty("creationTime")] public string CreationTime { get; set; }

        [JsonProperty("description")] public string Description { get; set; }

        [JsonProperty("test")] public bool Test { get; set; }

        /// <summary>
        /// The vendor's code and id travel under the JSON keys sourceCode and sourceId.
        /// </summary>
        [JsonProperty("sourceCode")] public string VendorCode { get; set; }

        [JsonProperty("sourceId")] public int VendorId { get; set; }

        [JsonProperty("payment")]
        public TripPaymentPrice PaymentInfo { get; set; }
    }
}
