/*
 * A named permission category with an integer Order for sorting. Its permissions are held in a
 * collection that starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class PermissionCategories
    {
        public PermissionCategories()
        {
            PERMISSION = new HashSet<PERMISSION>();
        }

        public int Id { get; set; }

        public string Name { get; set; }

        public int Order { get; set; }

        public virtual ICollection<PERMISSION> PERMISSION { get; set; }
    }
}
