/*
 * Header row of an order received through an online interface, holding status, creation and check
 * dates, member and address keys, payment method, delivery and price totals, and keys to the
 * facture, bank POS, region and coupon it uses. Its lines are kept in OnlineOrderDetails and its
 * delivery-service copies in OnlineOrdersVelrabexs. Both collections start empty, so a new order
 * can be filled before it is added to the context.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineOrder
    {
        public OnlineOrder()
        {
            this.OnlineOrderDetails = new HashSet<OnlineOrderDetail>();
            this.OnlineOrdersVelrabexs = new HashSet<OnlineOrdersVelrabex>();
        }

        public int Id { get; set; }
        public Nullable<int> OnlineInterfaceId { get; set; }
        /// <summary>
        /// OrderStatus is one of only two non-nullable fields, the other being Id, so it is always
        /// stored; on a new instance it is 0.
        /// </summary>
        public byte OrderStatus { get; set; }
        public Nullable<System.DateTime> DateCreated { get; set; }
        public Nullable<System.DateTime> DateChecked { get; set; }
        public Nullable<int> MemberId { get; set; }
        public Nullable<int> AddressId { get; set; }
        public Nullable<byte> PaymentMethod { get; set; }
        public Nullable<bool> IsReportedToServer { get; set; }
        public string CauseOfRejectComment { get; set; }
        public Nullable<int> FactureId { get; set; }
        public Nullable<int> RegionId { get; set; }
        /// <summary>
        /// Every amount on the order is a whole int, so fractions cannot be held here, unlike the
        /// double amounts on OnlineOrdersVelrabex.
        /// </summary>
        public Nullable<int> DeliveryPrice { get; set; }
        public string Description { get; set; }
        public Nullable<int> ForeignId { get; set; }
        public Nullable<int> BankPosId { get; set; }
        public Nullable<int> ServiceKind { get; set; }
        public Nullable<byte> DeliveryPlace { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<int> TotalPrice { get; set; }
        public Nullable<int> DiscountPrice { get; set; }
        public Nullable<int> TaxPrice { get; set; }
        public Nullable<int> StationId { get; set; }
        public Nullable<int> FactureNo { get; set; }
        public Nullable<int> CouponId { get; set; }

        /// <summary>
        /// These references are virtual, so while lazy loading is on and the context is open, EF
        /// proxies fetch each one the first time it is read.
        /// </summary>
        public virtual MEMBER MEMBER { get; set; }
        public virtual MEMBER_ADDRESS MEMBER_ADDRESS { get; set; }
        public virtual OnlineInterface OnlineInterface { get; set; }
        public virtual ICollection<OnlineOrderDetail> OnlineOrderDetails { get; set; }
        public virtual REGION REGION { get; set; }
        public virtual ICollection<OnlineOrdersVelrabex> OnlineOrdersVelrabexs { get; set; }
        public virtual BANK_POS BANK_POS { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        public virtual OnlineOrderCoupon OnlineOrderCoupon { get; set; }
    }
}
