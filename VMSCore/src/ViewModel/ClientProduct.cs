/*
 * Describes one menu product by category, id, title, description, price and container price, with
 * a review flag and a list of Schedule entries, each a day with start and stop strings.
 */
using System.Collections.Generic;
using System.Net.Http.Headers;
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class ClientProduct
    {
        [JsonProperty("menuCategoryId")] public int CategoryId { get; set; }
        [JsonProperty("productId")] public int ProductId { get; set; }
        [JsonProperty("title")] public string Title { get; set; }
        [JsonProperty("description")] public string Description { get; set; }
        [JsonProperty("price")] public int Price { get; set; }
        [JsonProperty("containerPrice")] public int ContainerPrice { get; set; }
        [JsonProperty("isReviewed")] public bool IsReviewed { get; set; }
        /// <summary>
        /// A missing schedules key leaves this list null rather than empty.
        /// </summary>
        [JsonProperty("schedules")] public List<Schedule> Schedules { get; set; }
    }
}
