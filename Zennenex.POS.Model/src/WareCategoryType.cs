/*
 * Names a kind of ware category and lists the categories of that kind, starting with an empty set.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class WareCategoryType
    {
        public WareCategoryType()
        {
            this.WareCategories = new HashSet<WareCategory>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<WareCategory> WareCategories { get; set; }
    }
}
