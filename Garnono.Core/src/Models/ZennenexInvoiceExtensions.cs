/*
 * Merges Zennenex invoices into one GarnonoFacture per group. FactureAccumulator decides which
 * invoices belong together, and FactureContainerAccumulator decides which lines of a group merge
 * into one article. Header and line amounts are summed, and counts record how many invoices
 * carried delivery or service charges.
 */
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Utility;

namespace Garnono.Core.Models
{
    public static class ZennenexInvoiceExtensions
    {
        /// <summary>
        /// Returns one GarnonoFacture for each group. If the input is empty, the result is an empty
        /// list.
        /// </summary>
        public static List<GarnonoFacture> Accumulate(this IEnumerable<ZennenexInvoice> factures)
        {
            var accumulatedFactures = new List<GarnonoFacture>();

            // With a custom comparer, each group's key is its first invoice, and groups come out
            // in the order they first appear.
            var accumulation = factures.GroupBy(x => x, new FactureAccumulator());
            foreach (var accum in accumulation)
            {
                // Pools the lines of every invoice in the group and then regroups them. Each
                // article takes unit, price, merchandise id and code from the group's first line.
                var personItems = accum.SelectMany(x => x.Items)
                    .GroupBy(x => x, new FactureContainerAccumulator());

                // DeliveryAmount and ServiceAmount count invoices with a nonzero price.
                // Descriptions are trimmed and joined: "a", "", "b" gives "a" and then "a, b",
                // because the separator is skipped before a blank entry.
                var accumulatedFacture = new GarnonoFacture()
                {
                    BranchId = accum.Key.BranchId,
                    Date = accum.Key.Date,
                    DeliveryPrice = accum.Sum(x => x.DeliveryPrice),
                    DeliveryDiscountPrice = accum.Sum(x => x.DeliveryDiscountPrice),
                    DeliveryTaxPrice = accum.Sum(x => x.DeliveryTaxPrice),
                    DeliveryAmount = accum.Count(x => x.DeliveryPrice != 0),

                    ServicePrice = accum.Sum(x => x.ServicePrice),
                    ServiceDiscountPrice = accum.Sum(x => x.ServiceDiscountPrice),
                    ServiceTaxPrice = accum.Sum(x => x.ServiceTaxPrice),
                    ServiceAmount = accum.Count(x => x.ServicePrice != 0),

                    TotalPrice = accum.Sum(x => x.TotalPrice),
                    RoundingPrice = accum.Sum(x => x.RoundAmount),
                    Discount = accum.Sum(x => x.DiscountPrice),
                    Tax = accum.Sum(x => x.TaxPrice),
                    Description = accum.Select(x => x.Description.Trim()).Aggregate((x, y) => x + (string.IsNullOrWhiteSpace(y) ? "" : ", ") + y),

                    Items = new List<GarnonoFactureArticle>(),
                };

                foreach (var item in personItems)
                {
                    // Amount, Discount and Tax are summed over the merged lines, and descriptions
                    // are joined the same way as on the header.
                    accumulatedFacture.Items.Add(new GarnonoFactureArticle()
                    {
                        UnitID = item.Key.UnitID,
                        UnitPrice = item.Key.UnitPrice,
                        MerchandiseID = item.Key.MerchandiseId,
                        MerchandiseCode = item.Key.MerchandiseCode,
                        Amount = item.Sum(x => x.Amount),
                        Discount = item.Sum(x => x.DiscountPrice),
                        Tax = item.Sum(x => x.TaxPrice),
                        Description = item.Select(x => x.Description.Trim()).Aggregate((x, y) => x + (string.IsNullOrWhiteSpace(y)? "" : ", ") + y),
                    });
                }

                accumulatedFactures.Add(accumulatedFacture);
            }

            return accumulatedFactures;
        }
    }
}
