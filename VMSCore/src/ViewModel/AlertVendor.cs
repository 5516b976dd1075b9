/*
 * Holds the single message text read from the JSON key message.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class AlertVendor
    {
        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
