/*
 * Holds a temporary facture header: source type, optional server id, service kind, date, optional
 * member, address, and a breakdown of prices with their percents. Its ware lines sit in
 * TempFactureContainers, which the constructor starts empty. No total is computed here, so the
 * code that fills the record must set each price consistently.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class TempFactures
    {
        public TempFactures()
        {
            this.TempFactureContainers = new HashSet<TempFactureContainers>();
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
        public int WaresTotalPrice { get; set; }
        public int DescriptionsTotalPrice { get; set; }
        /// <summary>
        /// Each percent is stored beside its price as a separate int, and nothing derives one from
        /// the other, so both must be set.
        /// </summary>
        public int ServiceTaxPercent { get; set; }
        public int ServiceTaxPrice { get; set; }
        public int DeliveryPaymentPrice { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TaxPrice { get; set; }
        /// <summary>
        /// TotalPrice and DriverSharePrice are nullable while the component prices are not, so a
        /// zero component and a missing total are distinct.
        /// </summary>
        public Nullable<int> TotalPrice { get; set; }
        public Nullable<int> DriverSharePrice { get; set; }

        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<TempFactureContainers> TempFactureContainers { get; set; }
    }
}
