/*
 * Models a vendor order as read from JSON and derives two enum values from raw fields: PaymentType
 * from the numeric PaymentTypeId and DeliveryType from the ExpeditionType string. Pricing, tax
 * flags, discount settings, vendor limits and pre-order times are kept as they arrive, with
 * Products, ExtraProducts and Coupon nested inside. OrdersList pairs a list of orders with a
 * count, and OrderStatus carries a status string for one order id and code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace VMSCore.ViewModel
{
    /// <summary>
    /// Underlying values follow declaration order, so Online is 0, Cash is 1 and Online2 is 2.
    /// </summary>
    public enum PaymentType
    {
        Online,
        Cash,
        Online2
    }

    /// <summary>
    /// Underlying values are Express 0, Delivery 1 and PickUp 2; Order.DeliveryType chooses among
    /// them.
    /// </summary>
    public enum DeliveryType
    {
        Express,
        Delivery,
        PickUp
    }

    public class Order
    {
        [JsonProperty("vendorId")]
        public int VendorId { get; set; }

        [JsonProperty("statusCode")]
        public int StatusCode { get; set; }

        [JsonProperty("orderId")]
        public int OrderId { get; set; }

        [JsonProperty("code")]
        public string OrderCode { get; set; }

        [JsonProperty("vendorTitle")]
        public string VendorTitle { get; set; }

        [JsonProperty("addressId")]
        public int AddressId { get; set; }

        [JsonProperty("subscription")]
        public string Subscription { get; set; }

        [JsonProperty("price")]
        public double Price { get; set; }

        /// <summary>
        /// Read from newOrderDate; a missing key leaves DateTime's default value.
        /// </summary>
        [JsonProperty("newOrderDate")]
        public DateTime OrderDate { get; set; }

        [JsonProperty("deliveryTime")]
        public int DeliveryTime { get; set; }

        [JsonProperty("preparationTime")]
        public int PreparationTime { get; set; }

        [JsonProperty("inPlaceDelivery")]
        public bool InPlaceDelivery { get; set; }

        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("cellPhone")]
        public string CellPhone { get; set; }

        [JsonProperty("phone")]
        public string AddressPhone { get; set; }

        [JsonProperty("userAddressAddress")]
        public string UserAddress { get; set; }

        [JsonProperty("paymentTypeId")]
        public int PaymentTypeId { get; set; }

        [JsonProperty("bikerName")]
        public string BikerName { get; set; }

        /// <summary>
        /// Worked out from PaymentTypeId on every read: 3 gives Cash, while 1, 2 and any other
        /// number give Online, including 0 when the key is absent.
        /// </summary>
        public PaymentType PaymentType
        {
            get
            {
                switch (PaymentTypeId)
                {
                    case 1:
                        return PaymentType.Online;
                    case 2:
                        return PaymentType.Online;
                    case 3:
                        return PaymentType.Cash;
                    default:
                        return PaymentType.Online;
                }
            }
        }


        /// <summary>
        /// The JSON vat key fills Tax and the tax key fills TaxOrder, so each property's name
        /// matches the other's key.
        /// </summary>
        [JsonProperty("vat")]
        public double Tax { get; set; }

        [JsonProperty("tax")]
        public double TaxOrder { get; set; }

        [JsonProperty("hasPackingPriceTax")]
        public bool HasPackingPriceTax { get; set; }

        [JsonProperty("hasDeliveryPriceTax")]
        public bool HasDeliveryPriceTax { get; set; }

        [JsonProperty("hasProductsPriceTax")]
        public bool HasProductsPriceTax { get; set; }

        [JsonProperty("vatEnabled")]
        public bool TaxEnabled { get; set; }

        [JsonProperty("vatIncluded")]
        public bool TaxIncluded { get; set; }

        [JsonProperty("deliveryPrice")]
        public double DeliveryPrice { get; set; }

        [JsonProperty("expressDeliveryPrice")]
        public double ExpressPrice { get; set; }

        [JsonProperty("packingPrice")]
        public double PackingPrice { get; set; }

        [JsonProperty("discountType")]
        public string DiscountType { get; set; }

        [JsonProperty("discountValue")]
        public int DiscountValue { get; set; }

        [JsonProperty("discountForAll")]
        public bool DiscountForAll { get; set; }

        /// <summary>
        /// Products and ExtraProducts stay null when their keys are missing, so check them before
        /// iterating.
        /// </summary>
        [JsonProperty("products")]
        public List<Products> Products { get; set; }

        [JsonProperty("extraProducts")]
        public List<ExtraProducts> ExtraProducts { get; set; }

        [JsonProperty("orderCoupon")]
        public Coupon OrderCoupon { get; set; }

        /// <summary>
        /// A missing key leaves this array null.
        /// </summary>
        [JsonProperty("needForCallDetailArray")]
        public string[] NeedForCallDetailArray { get; set; }

        [JsonProperty("vendorDeltaLimit")]
        public int DeltaLimit { get; set; }

        [JsonProperty("vendorDeliveryDeltaLimit")]
        public int DeliveryDeltaLimit { get; set; }

        [JsonProperty("vendorContainerPriceDeltaLimit")]
        public int ContainerPriceDeltaLimit { get; set; }

        [JsonProperty("vendorMaxDeliveryTime")]
        public int MaxDeliveryTime { get; set; }

        [JsonProperty("vendorMaxPreparationTime")]
        public int MaxDeltaPreparationTime { get; set; }

        /// <summary>
        /// Both pre-order times are nullable, so absent or null keys stay null instead of taking
        /// DateTime's default value.
        /// </summary>
        [JsonProperty("preUserOrderRequestDateTime")]
        public DateTime? PreOrderOnlyTime { get; set; }

        [JsonProperty("preOrderTime")]
        public DateTime? PreOrderRequestTime { get; set; }

        [JsonProperty("expeditionType")]
        public string ExpeditionType { get; set; }

        /// <summary>
        /// Worked out on every read with exact, case-sensitive matching: ZF_EXPRESS gives Express
        /// and PICKUP gives PickUp, while DELIVERY, null or any other text such as pickup give
        /// Delivery.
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
                    case "PICKUP":
                        return DeliveryType.PickUp;
                    default:
                        return DeliveryType.Delivery;
                }
            }
        }

        [JsonProperty("supportOrderId")]
        public string ExpressSupportId { get; set; }
    }

    public class OrdersList
    {
        /// <summary>
        /// These are public fields without attributes, so Json.NET uses the names Orders and
        /// OrdersCount. The count is held apart from the list and is not computed from it.
        /// </summary>
        public List<Order> Orders;

        public int OrdersCount;
    }

    public class OrderStatus
    {
        [JsonProperty("orderId")]
        public int OrderId { get; set; }

        [JsonProperty("orderCode")]
        public string OrderCode { get; set; }

        /// <summary>
        /// The status arrives as text, unlike Order.StatusCode, which is numeric.
        /// </summary>
        [JsonProperty("status")]
        public string Status { get; set; }
    }
}
