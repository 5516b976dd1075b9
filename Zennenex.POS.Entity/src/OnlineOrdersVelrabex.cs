/*
 * Mirrors the platform's view of an order. It holds customer contact and address text, prices and
 * tax settings as doubles, discount and limit values, and a nullable timestamp for each stage from
 * receipt to readiness or rejection. Unlike OnlineOrder, its prices are doubles and most fields
 * are non-nullable. Value-type fields therefore hold zero, false or DateTime.MinValue until they
 * are filled.
 */
using System;

namespace Zennenex.POS.Entity;

/// <summary>
/// Order data from the Velrabex delivery platform, kept next to the local order through
/// OnlineOrderId.
/// </summary>
public class OnlineOrdersVelrabex
{
    public int Id { get; set; }

    public string OrderCode { get; set; }

    public int AddressId { get; set; }

    public int StatusCode { get; set; }

    public double Price { get; set; }

    /// <summary>
    /// Non-nullable, unlike the stage dates below, so it reads DateTime.MinValue when never set.
    /// </summary>
    public DateTime OrderDate { get; set; }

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
    /// These tax flags, TaxEnabled and TaxIncluded are separate booleans; this class enforces no
    /// combination among them.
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
    /// Nullable, so an unset stage time is null rather than DateTime.MinValue as with OrderDate.
    /// </summary>
    public DateTime? PreUserOrderRequestTime { get; set; }

    public string ExpeditionType { get; set; }

    public DateTime? ReceiveDate { get; set; }

    public DateTime? AckDate { get; set; }

    public DateTime? PickDate { get; set; }

    public DateTime? AcceptDate { get; set; }

    public DateTime? RejectDate { get; set; }

    public int? RejectReasonId { get; set; }

    public string RejectComment { get; set; }

    public DateTime? ReadyDate { get; set; }

    public bool IsLocked { get; set; }

    public int? FactureId { get; set; }

    /// <summary>
    /// Non-nullable, so every record carries an order id; a new instance holds 0 until one is set.
    /// </summary>
    public int OnlineOrderId { get; set; }

    public bool TaxIncluded { get; set; }

    public string AcceptorComputerName { get; set; }

    public string BikerName { get; set; }

    public virtual OnlineOrder OnlineOrder { get; set; }
}
