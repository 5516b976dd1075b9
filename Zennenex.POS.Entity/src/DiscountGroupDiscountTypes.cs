/*
 * Lookup of discount type names, each holding the DiscountGroups that point to it through
 * DiscountTypeId; the constructor starts that collection empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class DiscountGroupDiscountTypes
    {
        public DiscountGroupDiscountTypes()
        {
            this.DiscountGroups = new HashSet<DiscountGroups>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<DiscountGroups> DiscountGroups { get; set; }
    }
}
