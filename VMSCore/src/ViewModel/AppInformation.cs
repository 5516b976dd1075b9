/*
 * Holds version data read from upper-case JSON keys, plus two update flags.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class AppInformation
    {
        [JsonProperty("CURRENT_VERSION")] public string CurrentVersion { get; set; }

        [JsonProperty("MIN_FORCE_VERSION")]
        public string ForceVersion { get; set; }

        [JsonProperty("UPDATE_URL")]
        public string UpdateUrl { get; set; }

        /// <summary>
        /// The two flags have no JsonProperty, so Json.NET maps them by their own property names.
        /// </summary>
        public bool HasForceUpdate { get; set; }
        public bool HasNewUpdate { get; set; }
    }
}
