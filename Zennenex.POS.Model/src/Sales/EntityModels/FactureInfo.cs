/*
 * Holds a summary of one facture on a table: its price breakdown, garcon and user names, and print
 * counts. Instances are compared by FactureId alone.
 */
using System;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class FactureInfo:IEquatable<FactureInfo>
    {
        public int TableId { get; set; }
        public string TableName { get; set; }
        public int FactureId { get; set; }
        public DateTime? Date { get; set; }
        public double WaresTotalPrice { get; set; }
        public double? DescriptionsTotalPrice { get; set; }
        public int? ServiceTaxPercent { get; set; }
        public double? ServiceTaxPrice { get; set; }
        public int? DiscountPercent { get; set; }
        public double? DiscountPrice { get; set; }
        public int? TaxPercent { get; set; }
        public double? TaxPrice { get; set; }
        public double? RoundedPrice { get; set; }
        public double TotalPrice { get; set; }
        public string GarconName { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
        public int? OrderPrintCount { get; set; }
        public int? FacturePrintCount { get; set; }

        /// <summary>
        /// Two instances are equal when their FactureId values match, whatever their prices or
        /// names. List&lt;T&gt;.Contains, IndexOf and Remove use this method through
        /// EqualityComparer&lt;T&gt;.Default. other must not be null, because it is dereferenced
        /// directly.
        /// </summary>
        public bool Equals(FactureInfo other)
        {
            return this.FactureId == other.FactureId;
        }
    }
}
