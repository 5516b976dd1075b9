/*
 * Pairs a menu category id, read from menuCategoryId, with its title.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ClientCategory
    {
        [JsonProperty("menuCategoryId")] public int CategoryId { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
    }
}
