/*
 * Order as held for the Velrabex delivery service, stored next to the local OnlineOrder it belongs
 * to through OnlineOrderId. It keeps the customer's name, phones and address text, prices, tax
 * switches, discount rules, time limits, and the dates of each step from receipt through
 * acknowledgement, pick, accept or reject, and readiness.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineOrdersVelrabex
    {
        public int Id { get; set; }
        public string OrderCode { get; set; }
        public int AddressId { get; set; }
        public int StatusCode { get; set; }
        public string Subscription { get; set; }
        /// <summary>
        /// Amounts here are doubles, while OnlineOrder keeps ints, so copying a value across loses
        /// any fraction or rounds it, depending on the conversion used.
        /// </summary>
        public double Price { get; set; }
        public System.DateTime OrderDate { get; set; }
        public int DeliveryTime { get; set; }
        public int PreparationTime { get; set; }
        public bool InPlaceDelivery { get; set; }
        public string FullName { get; set; }
        public string Comment { get; set; }
        public string CellPhone { get; set; }
        public string AddressPhone { get; set; }
        public string UserAddress { get; set; }
        public int PaymentTypeId { get; set; }
        public double Tax { get; set; }
        public double TaxOrder { get; set; }
        /// <summary>
        /// Packing, delivery and product prices each have their own tax flag, and TaxEnabled and
        /// TaxIncluded are separate flags again, so each one must be set on its own.
        /// </summary>
        public bool HasPackingPriceTax { get; set; }
        public bool HasDeliveryPriceTax { get; set; }
        public bool HasProductsPriceTax { get; set; }
        public bool TaxEnabled { get; set; }
        public double DeliveryPrice { get; set; }
        public double PackingPrice { get; set; }
        public string DiscountType { get; set; }
        public int DiscountValue { get; set; }
        public bool DiscountForAll { get; set; }
        public int DeltaLimit { get; set; }
        public int DeliveryDeltaLimit { get; set; }
        public int ContainerPriceDeltaLimit { get; set; }
        public int MaxDeliveryTime { get; set; }
        /// <summary>
        /// Only these dates, RejectReasonId and FactureId may be null; OrderDate and every number
        /// and flag field always hold a value, which is 0, false or DateTime.MinValue on a new
        /// instance.
        /// </summary>
        public Nullable<System.DateTime> PreUserOrderRequestTime { get; set; }
        public string ExpeditionType { get; set; }
        public Nullable<System.DateTime> ReceiveDate { get; set; }
        public Nullable<System.DateTime> AckDate { get; set; }
        public Nullable<System.DateTime> PickDate { get; set; }
        public Nullable<System.DateTime> AcceptDate { get; set; }
        public Nullable<System.DateTime> RejectDate { get; set; }
        public Nullable<int> RejectReasonId { get; set; }
        public string RejectComment { get; set; }
        public Nullable<System.DateTime> ReadyDate { get; set; }
        public bool IsLocked { get; set; }
        public Nullable<int> FactureId { get; set; }
        /// <summary>
        /// OnlineOrderId is a non-nullable int, so it reads 0 until it is set to the id of the
        /// order this row belongs to.
        /// </summary>
        public int OnlineOrderId { get; set; }
        public bool TaxIncluded { get; set; }
        public string AcceptorComputerName { get; set; }
        public string BikerName { get; set; }

        public virtual OnlineOrder OnlineOrder { get; set; }
    }
}
