/*
 * Models one invoice line read from a SqlDataReader row. It is linked at construction to its
 * owning ZennenexInvoice through the readonly Facture field. Create builds the line but does not
 * add it to the invoice's Items, so the caller must do that.
 */
using System;
using System.Data.SqlClient;

namespace Garnono.Core.Models
{
    /// <summary>
    /// One line of a ZennenexInvoice. It keeps a back reference to its invoice.
    /// </summary>
    public class ZennenexInvoiceItem
    {
        public ZennenexInvoiceItem(ZennenexInvoice master)
        {
            Facture = master;
        }

        /// <summary>
        /// Set once by the constructor, so a line cannot be moved to another invoice.
        /// </summary>
        public readonly ZennenexInvoice Facture;
        public int MerchandiseId { get; set; }
        public int UnitID { get; set; }
        public float Amount { get; set; }
        public float UnitPrice { get; set; }
        public string Description { get; set; }
        public string MerchandiseCode { get; set; }
        public float TaxPrice { get; set; }
        public float DiscountPrice { get; set; }
        public int WareId { get; set; }

        /// <summary>
        /// Amount is the negated column value, so 2 becomes −2, and a NULL Amount becomes 1. UnitID
        /// is always ZennenexMerchandise.DefaultUnit, which is 1. UnitPrice and WareId are
        /// converted without NULL checks.
        /// </summary>
        public static ZennenexInvoiceItem Create(SqlDataReader reader, ZennenexInvoice invoice)
        {
            var item = new ZennenexInvoiceItem(invoice)
            {
                MerchandiseId = reader["GarnonoId"] == DBNull.Value ? 0 : Convert.ToInt32(reader["GarnonoId"]),
                Amount = reader["Amount"] == DBNull.Value ? 1 : -Convert.ToSingle(reader["Amount"]),
                UnitID = Garnono.Core.Models.ZennenexMerchandise.DefaultUnit,
                UnitPrice = Convert.ToSingle(reader["UnitPrice"]),
                Description = reader["Description"] == DBNull.Value ? "" : reader["Description"].ToString(),
                MerchandiseCode = reader["ExternalAccountingId"].ToString(),
                WareId = Convert.ToInt32(reader["WareId"]),
                DiscountPrice = reader["DiscountPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["DiscountPrice"]),
                TaxPrice = reader["TaxPrice"] == DBNull.Value ? 0 : Convert.ToSingle(reader["TaxPrice"]),
            };

            return item;
        }
    }
}
