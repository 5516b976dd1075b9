/*
 * Equality comparers for grouping: invoice items match on ware and unit price, and invoices match
 * on branch and on a day shifted six hours back.
 */
using System.Collections.Generic;
using Garnono.Core.Models;

namespace Garnono.Core.Utility
{
    public class FactureContainerAccumulator : IEqualityComparer<ZennenexInvoiceItem>
    {
        public bool Equals(ZennenexInvoiceItem x, ZennenexInvoiceItem y)
        {
            return x.WareId == y.WareId && x.UnitPrice == y.UnitPrice;
        }

        public int GetHashCode(ZennenexInvoiceItem obj)
        {
            // Sums the two field hashes, so items that are equal always hash alike.
            return obj.WareId.GetHashCode() + obj.UnitPrice.GetHashCode();
        }
    }
    public class FactureAccumulator : IEqualityComparer<ZennenexInvoice>
    {
        public bool Equals(ZennenexInvoice x, ZennenexInvoice y)
        {
            // For example, 03:00 on the 5th counts as the 4th, so 07:00 on the 4th and 03:00 on
            // the 5th match.
            return x.BranchId == y.BranchId && x.Date.AddHours(-6).Date == y.Date.AddHours(-6).Date;
        }

        public int GetHashCode(ZennenexInvoice obj)
        {
            return obj.BranchId.GetHashCode() + obj.Date.AddHours(-6).Date.GetHashCode();
        }
    }
}
