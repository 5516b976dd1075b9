/*
 * Ties one order, by numeric id and string code, to a biker's name and that biker's status, both
 * as plain strings.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VMSCore.ViewModel
{
    public class Biker
    {
        [JsonProperty("orderId")]
        public int OrderId { get; set; }
        [JsonProperty("orderCode")]
        public string OrderCode { get; set; }
        [JsonProperty("bikerName")]
        public string BikerName { get; set; }
        [JsonProperty("bikerStatus")]
        public string BikerStatus { get; set; }
    }
}
