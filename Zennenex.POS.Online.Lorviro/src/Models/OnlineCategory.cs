/*
 * Plain entity for one online menu category with a name and an optional image; its OnlineMenus
 * collection starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class OnlineCategory
    {
        public OnlineCategory()
        {
            this.OnlineMenus = new HashSet<OnlineMenu>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public Nullable<int> ImageId { get; set; }
    
        public virtual ICollection<OnlineMenu> OnlineMenus { get; set; }
        public virtual IMAGE IMAGE { get; set; }
    }
}
