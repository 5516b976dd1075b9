/*
 * Holds a latitude and longitude as doubles; a missing key leaves zero.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Location
    {
        [JsonProperty("latitude")]
        public double Latitude { get; set; }

        [JsonProperty("longitude")]
        public double Longitude { get; set; }
    }
}
