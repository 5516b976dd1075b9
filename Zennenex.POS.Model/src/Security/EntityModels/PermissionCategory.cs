/*
 * Groups permissions under an ordered name. With no column attributes, columns take the property
 * names.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.Security.EntityModels;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Security.EntityModels
{
    [Table("PermissionCategories")]
    public class PermissionCategory
    {
        public int Id { get; set; }

        public string Name { get; set; }
        public int Order { get; set; }

        /// <summary>
        /// Not initialized here, so it is null on a new instance.
        /// </summary>
        public virtual ICollection<Permission> Permissions { get; set; }
    }
}
