/*
 * Holds settings for a message broker (its type, URL and port) plus a force-close flag and an
 * order-check timer.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class BrokerInfo
    {
        [JsonProperty("broker")]
        public string BrokerType { get; set; }

        [JsonProperty("brokerUrl")]
        public string BrokerUrl { get; set; }

        [JsonProperty("brokerPort")]
        public int BrokerPort { get; set; }

        [JsonProperty("forceClose")]
        public bool ForceClose { get; set; }

        /// <summary>
        /// The JSON key timerInterval fills this value, and it pairs with IsTimerEnabled below.
        /// </summary>
        [JsonProperty("timerInterval")]
        public int CheckOrderInterval { get; set; }

        [JsonProperty("isTimerEnabled")]
        public bool IsTimerEnabled { get; set; }
    }
}
