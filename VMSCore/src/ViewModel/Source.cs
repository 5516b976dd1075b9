/*
 * Describes a trip origin by title, address, phone, logo and Location; ExpressTrip uses it as its
 * source.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Source
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// A public field rather than a property, but it is still mapped to the logo key.
        /// </summary>
        [JsonProperty("logo")]
        public string Logo;

        [JsonProperty("location")]
        public Location Location { get; set; }
    }
}
