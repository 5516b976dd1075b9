/*
 * Gives one day number with start and stop times kept as strings.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Schedule
    {
        [JsonProperty("day")]
        public int Day { get; set; }

        [JsonProperty("start")]
        public string StartTime { get; set; }

        [JsonProperty("stop")]
        public string StopTime { get; set; }
    }
}
