/*
 * JSON model of a menu category and its product list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace VMSCore.ViewModel
{
    public class VendorCategory
    {
        [JsonProperty("categoryId")]
        public int CategoryId { get; set; }

        /// <summary>
        /// Nullable counterpart to CategoryId, read from vmsCategoryId. It stays null when the
        /// server omits it.
        /// </summary>
        [JsonProperty("vmsCategoryId")]
        public int? ClientCategoryId { get; set; }

        [JsonProperty("category")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>
        /// Stays null, not empty, when the products key is absent.
        /// </summary>
        [JsonProperty("products")]
        public List<VendorProduct> VendorProducts { get; set; }
    }
}
