/*
 * Carries a person's name, phone and coordinates: the JSON key cellPhone fills PhoneNumber, and
 * location nests a Location.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Allotment
    {
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("cellPhone")]
        public string PhoneNumber { get; set; }
        [JsonProperty("location")]
        public Location Location { get; set; }
    }
}
