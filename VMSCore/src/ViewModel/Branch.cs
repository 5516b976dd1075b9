/*
 * Describes a branch by id and title, with a latitude and longitude as doubles read from matching
 * lower-case JSON keys.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Branch
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }
    }
}
