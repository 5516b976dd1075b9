/*
 * Holds a titled item group whose member rows are kept in a collection created empty at
 * construction, so callers can add to it at once.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System.Collections.Generic;
    
    public class Branch_ItemGROUP
    {
        public Branch_ItemGROUP()
        {
            this.Branch_ItemGROUP_Item = new HashSet<Branch_ItemGROUP_Item>();
        }
    
        public int Id { get; set; }
        public string Title { get; set; }
    
        public virtual ICollection<Branch_ItemGROUP_Item> Branch_ItemGROUP_Item { get; set; }
    }
}
