/*
 * Names a category for online menu rows, optionally linked to an image through ImageId, and
 * gathers the OnlineMenu rows in it in a set started empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class OnlineCategory
    {
        public OnlineCategory()
        {
            this.OnlineMenu = new HashSet<OnlineMenu>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public Nullable<int> ImageId { get; set; }
    
        public virtual IMAGES IMAGES { get; set; }
        public virtual ICollection<OnlineMenu> OnlineMenu { get; set; }
    }
}
