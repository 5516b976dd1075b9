/*
 * Describes one table and the open facture on it, if any, with its prices and print counts. It
 * also formats how long that facture has been open.
 */
using System;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class TableInfo : IEquatable<TableInfo>
    {
        public int TableId { get; set; }
        public string TableName { get; set; }
        public bool IsBusy { get; set; }

        public string SaloonName { get; set; }

        public int? FactureId { get; set; }
        public DateTime? Date { get; set; }
        public int? OrderPrintCount { get; set; }
        public int? FacturePrintCount { get; set; }
        public int? FactureTotalPrintCount { get; set; }

        public int? GarconId { get; set; }
        public string GarconName { get; set; }

        public int? UserId { get; set; }
        public string UserName { get; set; }

        public double? WaresTotalPrice { get; set; }
        public double? DescriptionsTotalPrice { get; set; }
        public int? ServiceTaxPercent { get; set; }
        public double? ServiceTaxPrice { get; set; }
        public int? DiscountPercent { get; set; }
        public double? DiscountPrice { get; set; }
        public int? TaxPercent { get; set; }
        public double? TaxPrice { get; set; }
        public double? RoundedPrice { get; set; }
        public double? TotalPrice { get; set; }

        public string ElapsedTime
        {
            get
            {
                // A null FactureId yields "--". Otherwise Date must hold a value, because
                // Date.Value throws InvalidOperationException when it is null.
                if (!this.FactureId.HasValue)
                    return "--";
                else
                {
                    TimeSpan elapsedTime = DateTime.Now - this.Date.Value;
                    // Only the Hours, Minutes and Seconds components are shown, so whole days are
                    // dropped, and "#0" adds no zero padding. For example, 26 h 5 min 7 s after
                    // Date gives "2:5:7".
                    return string.Format("{0}:{1}:{2}", elapsedTime.Hours.ToString("#0"), elapsedTime.Minutes.ToString("#0"), elapsedTime.Seconds.ToString("#0"));
                }
            }
        }
        public bool Equals(TableInfo other)
        {
            // int? equality treats two nulls as equal. Table 4 with no facture therefore equals
            // another free table 4, but differs from table 4 with facture 17.
            return this.TableId == other.TableId && this.FactureId == other.FactureId;
        }
    }
}
