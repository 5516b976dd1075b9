/*
 * Represents an order received online, with its totals, status, timestamps, customer and delivery
 * data, and links to branch, facture, region, coupon and payment device. The constructor gives
 * both child collections empty sets, so detail lines and Velrabex records can be added to a new
 * order without a null check.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity;

public class OnlineOrder
{
    public int? BranchEntityId { get; set; }

    public int? BranchId { get; set; }

    public int? CouponId { get; set; }

    /// <summary>
    /// TaxPrice, DiscountPrice and TotalPrice are independent nullable ints. Nothing here derives
    /// TotalPrice from the detail lines or from these fields, so whatever sets them must keep them
    /// consistent.
    /// </summary>
    public int? TaxPrice { get; set; }

    public int? DiscountPrice { get; set; }

    public int? TotalPrice { get; set; }

    public int? TaxPercent { get; set; }

    /// <summary>
    /// Nullable, so null (not known) stays distinct from false (not paid).
    /// </summary>
    public bool? IsPaidOff { get; set; }
    public OnlineOrder()
    {
        OnlineOrderDetail = new HashSet<OnlineOrderDetail>();
        OnlineOrdersVelrabex = new HashSet<OnlineOrdersVelrabex>();
    }

    /// <summary>
    /// شماره سفارش
    /// </summary>
    public int Id { get; set; }

    public int? OnlineInterfaceId { get; set; }

    /// <summary>
    /// وضعیت سفارش
    /// </summary>
    public byte OrderStatus { get; set; }

    /// <summary>
    /// تاریخ سفارش
    /// </summary>
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// تایید سفارش
    /// </summary>
    public DateTime? DateChecked { get; set; }

    /// <summary>
    /// شماره عضویت مشتری  که سفارش دهنده است
    /// </summary>
    public int? MemberId { get; set; }

    public int? AddressId { get; set; }

    public byte? PaymentMethod { get; set; }

    /// <summary>
    /// وضعیت ارسال به صندوق آنلاین
    /// </summary>
    public bool? IsReportedToServer { get; set; }

    public string CauseOfRejectComment { get; set; }

    public int? FactureId { get; set; }

    public int? RegionId { get; set; }

    /// <summary>
    /// Kept apart from TotalPrice; this class does not say whether the total includes it.
    /// </summary>
    public int? DeliveryPrice { get; set; }

    public string Description { get; set; }

    public int? ForeignId { get; set; }

    public int? BankPosId { get; set; }

    public int? ServiceKind { get; set; }

    public byte? DeliveryPlace { get; set; }

    public virtual BANK_POS BANK_POS { get; set; }

    public virtual Branches Branches { get; set; }

    public virtual FACTURE FACTURE { get; set; }

    public virtual MEMBER MEMBER { get; set; }

    public virtual MEMBER_ADDRESS MEMBER_ADDRESS { get; set; }

    public virtual OnlineInterface OnlineInterface { get; set; }

    public virtual OnlineOrderCoupon OnlineOrderCoupon { get; set; }

    public virtual REGION REGION { get; set; }

    /// <summary>
    /// Starts as an empty set from the constructor, never null on a new instance.
    /// </summary>
    public virtual ICollection<OnlineOrderDetail> OnlineOrderDetail { get; set; }

    public virtual ICollection<OnlineOrdersVelrabex> OnlineOrdersVelrabex { get; set; }
}
