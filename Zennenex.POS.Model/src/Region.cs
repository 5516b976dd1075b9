/*
 * Named region with optional delivery payment and driver share prices, fields that Member and
 * Facture also carry in their own form.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class Region
    {
        public Region()
        {
            Members = new HashSet<Member>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public int? DeliveryPaymentPrice { get; set; }
        public int? DriverSharePrice { get; set; }
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        /// <summary>
        /// Region has two nullable branch ids, BranchId and BranchId1, alongside two references,
        /// Branch and Branch1.
        /// </summary>
        public int? BranchId1 { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual Branch Branch { get; set; }
        public virtual ICollection<Member> Members { get; set; }
        public virtual Branch Branch1 { get; set; }
    }
}
