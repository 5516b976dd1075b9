/*
 * Newtonsoft.Json models for a single trip's details. Each JsonProperty maps a server key onto a
 * property whose name may differ, and keys that are absent leave the property at its default.
 */
using Newtonsoft.Json;
using System;

namespace VMSCore.ViewModel
{
    /// <summary>
    /// The root object. Nested keys map into the Source, Destination, Allotment, TripItems and
    /// TripPaymentPrice types.
    /// </summary>
    public class TripDetail
    {
        [JsonProperty("id")]
        public int TripId { get; set; }

        [JsonProperty("orderCode")]
        public string TripCode { get; set; }

        [JsonProperty("tripStatus")]
        public string TripStatus { get; set; }

        [JsonProperty("distance")]
        public double Distance { get; set; }

        /// <summary>
        /// The server key deliveryFee is read into DeliveryPrice as a whole number.
        /// </summary>
        [JsonProperty("deliveryFee")]
        public int DeliveryPrice { get; set; }

        [JsonProperty("isReturnToRestaurant")]
        public bool isReturn { get; set; }

        /// <summary>
        /// The timestamps are nullable, so a trip that has not reached a stage keeps null for it
        /// instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty("createdAt")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("updateAt")]
        public DateTime? UpdateAt { get; set; }

        [JsonProperty("deliveredAt")]
        public DateTime? DeliveredAt { get; set; }

        [JsonProperty("canceledAt")]
        public DateTime? CanceledAt { get; set; }

        [JsonProperty("assignedAt")]
        public DateTime? AssignedAt { get; set; }

        [JsonProperty("timeToArrive")]
        public DateTime? timeToArrive { get; set; }

        [JsonProperty("atRestaurantAt")]
        public DateTime? AtRestaurantAt { get; set; }

        [JsonProperty("pickedAt")]
        public DateTime? PickedAt { get; set; }

        [JsonProperty("ackAt")]
        public DateTime? AckAt { get; set; }

        [JsonProperty("source")]
        public Source source { get; set; }

        [JsonProperty("destination")]
        public Destination Destination { get; set; }

        [JsonProperty("biker")]
        public Allotment Biker { get; set; }

        [JsonProperty("tripItems")]
        public TripItems TripItems { get; set; }

        [JsonProperty("payment")]
        public TripPaymentPrice TripPaymentPrice { get; set; }
    }

    /// <summary>
    /// Reads only totalPrice from the tripItems object. Other keys in it are skipped.
    /// </summary>
    public class TripItems
    {
        [JsonProperty("totalPrice")]
        public int OrderValue { get; set; }
    }

    /// <summary>
    /// Maps one line item: its title, quantity and unit price.
    /// </summary>
    class TripItem
    {
        [JsonProperty("title")]
        public string ItemTitle { get; set; }
        [JsonProperty("quantity")]
        public int ItemQuantity { get; set; }
        [JsonProperty("price")]
        public int Price { get; set; }
    }

    /// <summary>
    /// The key inPlaceAmount fills TwoWayAmount and onlineAmount fills OneWayAmount. Both are
    /// nullable, so an absent amount stays null rather than 0.
    /// </summary>
    public class TripPaymentPrice
    {
        [JsonProperty("inPlaceAmount")]
        public int? TwoWayAmount { get; set; }

        [JsonProperty("onlineAmount")]
        public int? OneWayAmount { get; set; }
    }
}
