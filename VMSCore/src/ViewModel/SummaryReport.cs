/*
 * Holds a sales summary split into overall, online and cash counts and totals, all as nullable
 * ints so that missing keys stay null.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class SummaryReport
    {
        [JsonProperty("CountOfOrders")]
        public int? TotalOrdersCount { get; set; }

        /// <summary>
        /// Filled from the JSON key TotalItemsOrdered.
        /// </summary>
        [JsonProperty("TotalItemsOrdered")]
        public int? TotalOrdersPrice { get; set; }

        [JsonProperty("online_delivery_fees")] public int? OnlineDeliveryPrice { get; set; }

        [JsonProperty("online_order_count")] public int? OnlineOrdersCount { get; set; }
        [JsonProperty("online_total")] public int? OnlineOrdersPrice { get; set; }

        [JsonProperty("cash_order_count")] public int? CashOrdersCount { get; set; }
        [JsonProperty("cash_total")] public int? CashOrdersPrice { get; set; }
    }
}
