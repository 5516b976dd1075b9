/*
 * Holds an id and a name with an ItemRequestMessages collection that the constructor starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ItemRequestMessageTypes
    {
        public ItemRequestMessageTypes()
        {
            this.ItemRequestMessages = new HashSet<ItemRequestMessages>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<ItemRequestMessages> ItemRequestMessages { get; set; }
    }
}
