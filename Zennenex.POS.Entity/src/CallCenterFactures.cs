/*
 * Holds a call center facture: service kind, date, optional member and address, and prices split
 * into wares, descriptions, service tax, delivery, discount and tax, with a total, a driver share
 * and a rounded price. Delete, delivery and payoff each have a flag and a nullable date. The
 * constructor starts the container, log and status collections empty, so rows can be added to a
 * new facture right away.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class CallCenterFactures
    {
        public CallCenterFactures()
        {
            this.CallCenterFactureContainers = new HashSet<CallCenterFactureContainers>();
            this.CallCenterFactureLogs = new HashSet<CallCenterFactureLogs>();
            this.CallCenterFactureStatuses = new HashSet<CallCenterFactureStatuses>();
        }
    
        public int Id { get; set; }
        public int ServiceKind { get; set; }
        public System.DateTime Date { get; set; }
        public string Descriptions { get; set; }
        public Nullable<int> MemberId { get; set; }
        public string Address { get; set; }
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        /// <summary>
        /// Each percent and price pair is stored as two separate ints and nothing in this class
        /// computes one from the other, so a caller that changes a percent must update the matching
        /// price itself.
        /// </summary>
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        public Nullable<int> TotalPrice { get; set; }
        public Nullable<int> DriverSharePrice { get; set; }
        public int UserId { get; set; }
        public bool IsDeleted { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        public bool IsDelivered { get; set; }
        public Nullable<System.DateTime> DeliverDate { get; set; }
        /// <summary>
        /// RoundedPrice is a plain int, while TotalPrice and DriverSharePrice are nullable and may
        /// be left unset.
        /// </summary>
        public int RoundedPrice { get; set; }
        public bool IsPaidOff { get; set; }
        public Nullable<System.DateTime> PayoffDate { get; set; }
        public Nullable<int> BranchId { get; set; }
    
        public virtual ICollection<CallCenterFactureContainers> CallCenterFactureContainers { get; set; }
        public virtual ICollection<CallCenterFactureLogs> CallCenterFactureLogs { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<CallCenterFactureStatuses> CallCenterFactureStatuses { get; set; }
    }
}
