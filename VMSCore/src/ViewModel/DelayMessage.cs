/*
 * Holds a delay notice's text, its OK text and an auto-close interval, read from snake_case
 * message_ keys.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class DelayMessage
    {
        [JsonProperty("message_text")]
        public string Message { get; set; }


        [JsonProperty("message_ok_text")]
        public string ConfirmText { get; set; }

        [JsonProperty("message_auto_close")]
        public int ClosedInterval { get; set; }
    }
}
