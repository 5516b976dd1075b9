/*
 * Holds a temporary facture: source, service kind, date, member and address, plus price parts for
 * wares, descriptions, service tax, delivery, discount and tax. Its ware lines are kept in
 * TempFactureContainers.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class TempFacture
    {
        public TempFacture()
        {
            // The line set starts empty, so lines can be added without a null check.
            this.TempFactureContainers = new HashSet<TempFactureContainer>();
        }

        public int Id { get; set; }
        public int SourceTypeId { get; set; }
        public Nullable<int> ServerId { get; set; }
        public int ServiceKind { get; set; }
        public System.DateTime Date { get; set; }
        public string Descriptions { get; set; }
        public Nullable<int> MemberId { get; set; }
        public string Address { get; set; }
        public Nullable<int> FactureOutputId { get; set; }
        public Nullable<int> GarconId { get; set; }
        /// <summary>
        /// Every price here is a whole int, so fractional amounts cannot be stored.
        /// </summary>
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        /// <summary>
        /// Unlike the other price fields, TotalPrice and DriverSharePrice are nullable, so they can
        /// be absent.
        /// </summary>
        public Nullable<int> TotalPrice { get; set; }
        public Nullable<int> DriverSharePrice { get; set; }

        public virtual ICollection<TempFactureContainer> TempFactureContainers { get; set; }
        public virtual Member Member { get; set; }
    }
}
