/*
 * Invoice and line models plus two comparers for grouping. FactureAccumulator treats invoices of
 * one branch on one calendar day as equal. FactureContainerAccumulator treats lines with the same
 * WareId and unit price as equal. So LINQ Distinct or GroupBy with these comparers merges such
 * records.
 */
namespace Garnono.Common.Models
{
    using System;
    using System.Collections.Generic;

    public class FactureAccumulator : IEqualityComparer<ZennenexInvoice>
    {
        public bool Equals(ZennenexInvoice x, ZennenexInvoice y)
        {
            // Time of day is ignored: invoices at 09:00 and 17:30 on one day for branch 4 compare
            // equal.
            return x.BranchId == y.BranchId && x.Date.Date == y.Date.Date;
        }

        public int GetHashCode(ZennenexInvoice obj)
        {
            // Built from the same fields as Equals, so equal invoices always hash alike.
            return obj.BranchId.GetHashCode() + obj.Date.Date.GetHashCode();
        }
    }

    public class FactureContainerAccumulator : IEqualityComparer<ZennenexInvoiceItem>
    {
        public bool Equals(ZennenexInvoiceItem x, ZennenexInvoiceItem y)
        {
            // Float prices compare exactly, so prices that differ only by rounding count as
            // different lines.
            return x.WareId == y.WareId && x.UnitPrice == y.UnitPrice;
        }

        public int GetHashCode(ZennenexInvoiceItem obj)
        {
            return obj.WareId.GetHashCode() + obj.UnitPrice.GetHashCode();
        }
    }

    /// <summary>
    /// Item linked to its counterpart by GarnonoId.
    /// </summary>
    public class ZennenexFood : EntityBase
    {
        public int GarnonoId { get; set; }
        public int Price { get; set; }
        public bool IsActive { get; set; }
    }
    public class GarnonoFood : EntityBase
    {
        public int Price { get; set; }
        public bool IsActive { get; set; }

    }


    public class ZennenexInvoice
    {
        public int ID;
        public DateTime Date = DateTime.Now.Date;
        public List<ZennenexInvoiceItem> Items = new List<ZennenexInvoiceItem>();
        public float DiscountPercent;
        /// <summary>
        /// Recomputed on each read from the current TotalPrice, e.g. 10 percent of 250 gives 25;
        /// Tax below works the same way.
        /// </summary>
        public float Discount { get { return DiscountPercent * TotalPrice / 100; } }
        public float TaxPercent;
        public float Tax { get { return TaxPercent * TotalPrice / 100; } }
        public float ServicePrice;
        public float DeliveryPrice;
        public string Description;
        public float TotalPrice;
        public bool IsPayoff;
        public bool IsDebit;
        public int BranchId;

    }

    public class ZennenexInvoiceItem
    {
        /// <summary>
        /// Fixed at construction; the constructor does not add the line to that invoice's Items.
        /// </summary>
        public readonly ZennenexInvoice Facture;
        public int MerchandiseID;
        public int UnitID;
        public float Amount;
        public float UnitPrice;
        public string Description;
        public string MerchandiseCode;
        public int WareId;

        public ZennenexInvoiceItem(ZennenexInvoice master)
        {
            Facture = master;
        }
    }
}
