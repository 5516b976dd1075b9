/*
 * Holds a signed-in operator's session: the user, client id, vendor list with its count, access
 * and refresh tokens, a password for the publish-subscribe link, and the update flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Operator
    {
        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("vendorsCount")]
        public int VendorCount { get; set; }

        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("vendors")]
        public List<VendorUser> VendorList { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        /// <summary>
        /// The JSON key pubSubPass fills MqttPassword.
        /// </summary>
        [JsonProperty("pubSubPass")]
        public string MqttPassword { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("forceUpdate")]
        public bool ForcedUpdate { get; set; }

        [JsonProperty("newUpdate")]
        public bool NewUpdate { get; set; }

        /// <summary>
        /// Has no JsonProperty, so Json.NET maps it by its own name, AppInfo.
        /// </summary>
        public AppInformation AppInfo { get; set; }
    }
}
