/*
 * Reports an order failure's status, message and code.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class FailOrder
    {
        /// <summary>
        /// Because this member is tagged, Json.NET reads orderId into this internal string despite
        /// its access level.
        /// </summary>
        [JsonProperty("orderId")]
        internal string OrderIdStr { get; set; }

        public int OrderId { get; set; }

        public string OrderCode { get; set; }

        [JsonProperty("status")]
        public bool Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("code")]
        public int Code { get; set; }
    }
}
