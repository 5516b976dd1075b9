/*
 * JSON models for a product sales row and a menu product. Both build a display Title by joining
 * the product title and the variation title.
 */
using Newtonsoft.Json;
using System;

namespace VMSCore.ViewModel
{
    public class ProductSalesItem
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("vmsFoodId")]
        public int? ClientFoodId { get; set; }

        /// <summary>
        /// Private, but JsonProperty still lets the serializer fill it. It is read only through
        /// Title.
        /// </summary>
        [JsonProperty("productTitle")]
        private String ProductTitle { get; set; }
        [JsonProperty("variationTitle")]
        private String VariationTitle { get; set; }

        /// <summary>
        /// A product title that is non-blank is joined to the variation with one space, so "Pizza"
        /// and "Large" give "Pizza Large". A null, empty or whitespace product title returns the
        /// variation alone. A null variation with a product title leaves a trailing space, as in
        /// "Pizza ".
        /// </summary>
        public String Title { 
            get {
                if(!String.IsNullOrWhiteSpace(ProductTitle))
                {
                    return ProductTitle + " " + VariationTitle;
                }

                return VariationTitle;
            } 
        }

        [JsonProperty("vmsCategoryId")]
        public int? ClientCategoryId { get; set; }

        [JsonProperty("categoryId")]
        public int? CategoryId { get; set; }

        [JsonProperty("categoryTitle")]
        public String CategoryTitle { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        /// <summary>
        /// The server key disabledUntil is read into a bool named IsDisable.
        /// </summary>
        [JsonProperty("disabledUntil")]
        public bool IsDisable { get; set; }

        [JsonProperty("active")]
        public bool IsActive { get; set; }

        [JsonProperty("salesCount")]
        public int SalesCount { get; set; }
    }

    /// <summary>
    /// Menu product. The JSON titles are public here, unlike in ProductSalesItem.
    /// </summary>
    public class VendorProduct
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable counterpart to Id, read from vmsFoodId.
        /// </summary>
        [JsonProperty("vmsFoodId")]
        public int? ClientProductId { get; set; }

        [JsonProperty("barcode")]
        public string Barcode { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("containerPrice")]
        public int ContainerPrice { get; set; }

        [JsonProperty("disabledUntil")]
        public bool IsDisable { get; set; }

        [JsonProperty("active")]
        public bool IsActive { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        [JsonProperty("productTitle")]
        public string ProductTitle { get; set; }
        [JsonProperty("variationTitle")]
        public string VariationTitle { get; set; }

        [JsonProperty("isReviewed")]
        public bool IsReviewed { get; set; }

        /// <summary>
        /// Same joining as ProductSalesItem.Title. For example, "Tea" and null give "Tea ", and a
        /// blank ProductTitle with "Small" gives "Small".
        /// </summary>
        public string Title
        {
            get
            {
                if (!String.IsNullOrWhiteSpace(ProductTitle))
                {
                    return ProductTitle + " " + VariationTitle;
                }

                return VariationTitle;
            }
        }
    }
}
