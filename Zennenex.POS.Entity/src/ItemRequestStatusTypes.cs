/*
 * Holds an id and a name with an ItemRequests collection that the constructor starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ItemRequestStatusTypes
    {
        public ItemRequestStatusTypes()
        {
            this.ItemRequests = new HashSet<ItemRequests>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ItemRequests> ItemRequests { get; set; }
    }
}
