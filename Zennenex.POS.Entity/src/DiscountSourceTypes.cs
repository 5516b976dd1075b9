/*
 * Lookup of discount source names referenced by FACTURE and TempOrder rows; both collections start
 * empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class DiscountSourceTypes
    {
        public DiscountSourceTypes()
        {
            this.FACTURE = new HashSet<FACTURE>();
            this.TempOrder = new HashSet<TempOrder>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// As a byte array, it compares by reference with ==, so matching two revisions needs an
        /// element-wise comparison.
        /// </summary>
        public byte[] RowRevision { get; set; }
    
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
    }
}
