/*
 * Pairs a numeric id with a title for one decline reason.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class DeclineReason
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
    }
}
