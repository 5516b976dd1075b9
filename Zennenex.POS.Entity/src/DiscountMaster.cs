/*
 * A named discount with an optional fixed Price and an optional Percent, both ints, and an
 * IsActive flag; it lists its DiscountDetail rows and the FACTURE rows that use it, and both lists
 * start empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DiscountMaster
    {
        public DiscountMaster()
        {
            this.DiscountDetail = new HashSet<DiscountDetail>();
            this.FACTURE = new HashSet<FACTURE>();
        }
    
        public int Id { get; set; }
        public string DiscountName { get; set; }
        public Nullable<int> Price { get; set; }
        public Nullable<int> Percent { get; set; }
        public bool IsActive { get; set; }
    
        public virtual ICollection<DiscountDetail> DiscountDetail { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
    }
}
