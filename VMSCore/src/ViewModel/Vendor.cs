/*
 * JSON model of the vendor profile. It maps server keys onto renamed properties and derives a
 * delivery mode from the raw expedition type string.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Vendor
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("discountForAll")]
        public bool DiscountForAll { get; set; }

        [JsonProperty("expeditionType")]
        public string ExpeditionType { get; set; }

        /// <summary>
        /// Latitude and longitude are read as doubles. If the keys are absent, both stay at 0.
        /// </summary>
        [JsonProperty("latitude")]
        public double Lat { get; set; }

        [JsonProperty("longitude")]
        public double Lon { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("broker")]
        public string BrokerType { get; set; }

        [JsonProperty("merchant")]
        public string Merchant { get; set; }

        [JsonProperty("brokerUrl")]
        public string BrokerUrl { get; set; }

        [JsonProperty("brokerPort")]
        public int BrokerPort { get; set; }

        [JsonProperty("isAllowedToPrint")]
        public bool IsAllowedPrint { get; set; }

        /// <summary>
        /// The server key specialDayClosed is read into VendorIsClosed.
        /// </summary>
        [JsonProperty("specialDayClosed")]
        public bool VendorIsClosed { get; set; }

        [JsonProperty("isActive")]
        public bool IsActiveVendor { get; set; }

        [JsonProperty("customersPhone")]
        public string Phone { get; set; }

        /// <summary>
        /// Read from canRequestExpressServices. It is false when the key is absent.
        /// </summary>
        [JsonProperty("canRequestExpressServices")]
        public bool CanRequestExpress { get; set; }

        [JsonProperty("showRamadanMenu")]
        public bool ShowRamadanMenu { get; set; }

        /// <summary>
        /// Derived from ExpeditionType and never read from JSON. Only the exact, case-sensitive
        /// string "ZF_EXPRESS" gives Express. "DELIVERY", any other text and null all fall through
        /// to Delivery, so "zf_express" also gives Delivery.
        /// </summary>
        public DeliveryType DeliveryType
        {
            get
            {
                switch (ExpeditionType)
                {
                    case "ZF_EXPRESS":
                        return DeliveryType.Express;
                    case "DELIVERY":
                        return DeliveryType.Delivery;
                    default:
                        return DeliveryType.Delivery;
                }
            }
        }
    }
}
