/*
 * Holds a delay prompt with OK and cancel texts, a numeric reason and an auto-close interval.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ExpressDelayMessage
    {
        /// <summary>
        /// The JSON key internal_id arrives here as an int, while ExpressDelayResponse reads the
        /// same key as a string.
        /// </summary>
        [JsonProperty("internal_id")]
        public int DelayId { get; set; }

        [JsonProperty("message_text")]
        public string Message { get; set; }

        [JsonProperty("message_ok_text")]
        public string ConfirmText { get; set; }

        [JsonProperty("message_cancel_text")]
        public string CancelText { get; set; }

        [JsonProperty("message_reason")]
        public int Reason { get; set; }

        [JsonProperty("message_auto_close")]
        public int ClosedInterval { get; set; }
    }
}
