/*
 * Models one Zennenex invoice read from a SqlDataReader row, with totals partly stored and partly
 * derived. Create fills the header only. The lines are ZennenexInvoiceItem objects that point back
 * to the invoice and must be added to Items separately. Service discount and service tax are
 * computed from the percentages, and DiscountPrice is summed from the current Items. The
 * Accumulate extension later merges invoices of this type into GarnonoFacture objects.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace Garnono.Core.Models
{
    public class ZennenexInvoice
    {
        public int Id { get; set; }
        public int ControlCenterFactureId { get; set; }
        /// <summary>
        /// Defaults to today at midnight. Create overwrites it and uses DateTime.Now with the time
        /// of day when the Date column is NULL.
        /// </summary>
        public DateTime Date { get; set; } = DateTime.Now.Date;
        public float DiscountPercent { get; set; }
        public float TaxPercent { get; set; }
        public float ServicePrice { get; set; }
        /// <summary>
        /// Example: ServicePrice 1000 and DiscountPercent 10 give 100. With TaxPercent 9,
        /// ServiceTaxPrice is (1000 − 100) × 9 / 100 = 81, so tax applies after the discount.
        /// </summary>
        public float ServiceDiscountPrice => ServicePrice * DiscountPercent / 100;
        public float ServiceTaxPrice => (ServicePrice - ServiceDiscountPrice) * TaxPercent / 100;
        public float DeliveryPrice { get; set; }
        public float DeliveryDiscountPrice { get; set; }
        public float DeliveryTaxPrice { get; set; }
        public string Description { get; set; }
        public float TotalPrice { get; set; }
        public bool IsPayoff { get; set; }
        public bool IsDebit { get; set; }
        // محل صدور
        public int BranchId { get; set; }
        /// <summary>
        /// Filled from the TotalTaxPrice column, not from a column named TaxPrice.
        /// </summary>
        public float TaxPrice { get; set; }
        public float RoundAmount { get; set; }
        // تحویل گیرنده
        public string MemberName { get; set; }
        /// <summary>
        /// Recomputed on each read as the item discounts plus the delivery discount. The service
        /// discount is not included, and empty Items give just DeliveryDiscountPrice.
        /// </summary>
        public float DiscountPrice { get => Items.Sum(p => p.DiscountPrice) + DeliveryDiscountPrice; }
        /// <summary>
        /// Starts empty. Create does not populate it, so callers must add the line items.
        /// </summary>
        public List<ZennenexInvoiceItem> Items = new List<ZennenexInvoiceItem>();

        /// <summary>
        /// Reads the reader's current row. Each named column must exist in the result set, or the
        /// indexer throws.
        /// </summary>
        public static ZennenexInvoice Create(SqlDataReader reader)
        {
            // Id falls back to ControlCenterFactureId when FactureId is NULL. Numeric NULLs become
            // 0 and flag NULLs become false.
            return new ZennenexInvoice()
            {
                Id = reader["FactureId"] == DBNull.Value ? Convert.ToInt32(reader["ControlCenterFactureId"]) : Convert.ToInt32(reader["FactureId"]),
                ControlCenterFactureId = reader["ControlCenterFactureId"] == DBNull.Value ? 0 : Convert.ToInt32(reader["ControlCenterFactureId"]),

                DiscountPercent = reader["DiscountPercent"] == DBNull.Value ? 0 : Convert.ToSingle(reader["DiscountPercent"]),
                TaxPercent = reader["TaxPercent"] == DBNull.Value ? 0 : Convert.ToSingle(reader["TaxPercent"]),

                ServicePrice = reader["ServicePrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["ServicePrice"]),

                DeliveryPrice = reader["DeliveryPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["DeliveryPrice"]),
                DeliveryDiscountPrice = reader["DeliveryDiscountPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["DeliveryDiscountPrice"]),
                DeliveryTaxPrice = reader["DeliveryTaxPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["DeliveryTaxPrice"]),

                Date = reader["Date"] == DBNull.Value ? DateTime.Now : Convert.ToDateTime(reader["Date"]),
                Description = reader["Description"] == null ? string.Empty : reader["Description"].ToString(),
                TotalPrice = reader["TotalPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["TotalPrice"]),
                IsPayoff = reader["IsPayoff"] == DBNull.Value ? false : Convert.ToBoolean(reader["IsPayoff"]),
                IsDebit = reader["IsDebit"] == DBNull.Value ? false : Convert.ToBoolean(reader["IsDebit"]),
                BranchId = reader["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(reader["BranchId"]),
                TaxPrice = reader["TotalTaxPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["TotalTaxPrice"]),
                RoundAmount = reader["RoundAmount"] == DBNull.Value ? 0 : Convert.ToSingle(reader["RoundAmount"]),
                
                MemberName = reader["MemberName"] == null ? string.Empty : reader["MemberName"].ToString(),
            };
        }
    }
}
