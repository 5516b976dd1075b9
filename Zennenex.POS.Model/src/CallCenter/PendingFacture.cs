/*
 * Holds a pending facture's pricing, member and region together with its ware lines. The
 * constructor starts an empty line list so callers can add lines right away.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter
{
    public class PendingFacture
    {
        public PendingFacture()
        {
            FactureContainers = new List<PendingFactureContainer>();
        }

        public int Id { get; set; }
        public int DiscountPercent { get; set; }
        public int DiscountPrice { get; set; }

        public int Discount
        {
            get
            {
                // Returns the percent when it is nonzero and the fixed price otherwise, so the
                // result alone does not tell which kind it is: percent 10 gives 10, and percent 0
                // with price 5000 gives 5000.
                if (DiscountPercent != 0)
                    return DiscountPercent;

                return DiscountPrice;
            }
        }

        public int DeliveryPaymentPrice { get; set; }
        public int TaxPercent { get; set; }
        public int TotalPrice { get; set; }

        public int MemberId { get; set; }
        public string MemberName { get; set; }

        public int RegionId { get; set; }
        public string RegionName { get; set; }

        public List<PendingFactureContainer> FactureContainers { get; set; }

        public string Member => $"{MemberId} - {MemberName}";

        /// <summary>
        /// Built like Member, so region 3 gives "3 - " followed by the name.
        /// </summary>
        public string Region => $"{RegionId} - {RegionName}";
    }
}
