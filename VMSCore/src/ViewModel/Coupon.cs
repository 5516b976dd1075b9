/*
 * Describes an order coupon and turns its rewardCode string into a Reward value.
 */
using Newtonsoft.Json;

namespace VMSCore.ViewModel
{
    public class Coupon
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("descriptions")]
        public string Descriptions { get; set; }
        [JsonProperty("conditionCode")]
        public string ConditionCode { get; set; }
        [JsonProperty("rewardCode")]
        public string RewardCode { get; set; }

        /// <summary>
        /// Worked out from RewardCode on every read and not stored. Matching is exact and
        /// case-sensitive: delivery_fee gives FreeDeliveryFee and extra_item gives ExtraItem, while
        /// total_discount, null or any other text such as Delivery_Fee give Discount.
        /// </summary>
        public Reward Reward
        {
            get
            {
                switch (RewardCode)
                {
                    case "delivery_fee":
                        return Reward.FreeDeliveryFee;
                    case "total_discount":
                        return Reward.Discount;
                    case "extra_item":
                        return Reward.ExtraItem;
                    default:
                        return Reward.Discount;
                }
            }
        }
    }
}
