/*
 * Holds a trip's total fare and the customer's final fare, with the subsidy read into Discount.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class TripCostInfo
    {
        [JsonProperty("totalFare")]
        public int TotalFare { get; set; }

        [JsonProperty("finalCustomerFare")]
        public int CustomerFare { get; set; }

        [JsonProperty("subsidy")]
        public int Discount { get; set; }
    }
}
