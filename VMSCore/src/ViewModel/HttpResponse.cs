/*
 * Defines two internal shapes for parsing service replies: a plain code and message pair, and a
 * fuller failure body with status text, status code, error key, message and data.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    internal class HttpResponse
    {
        [JsonProperty("code")] public int Code { get; set; }
        [JsonProperty("message")] public string Message { get; set; }
    }

    internal class ExpressFailureResponse
    {
        [JsonProperty("api_status")]
        public string Status { get; set; }

        [JsonProperty("status_code")]
        public int Code { get; set; }

        /// <summary>
        /// The JSON key named key fills CodeError.
        /// </summary>
        [JsonProperty("key")]
        public string CodeError { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public string Data { get; set; }
    }
}
