/*
 * Carries a vendor's reply to a delay prompt: token, message id, user id, response text, reason
 * code and description.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ExpressDelayResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("internal_id")]
        public string MessageId { get; set; }

        [JsonProperty("user_id")]
        public int UserId { get; set; }

        [JsonProperty("vendor_response")]
        public string Response { get; set; }

        /// <summary>
        /// Uses the same message_reason key and int type as ExpressDelayMessage.Reason.
        /// </summary>
        [JsonProperty("message_reason")]
        public int Reason { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
    }
}
