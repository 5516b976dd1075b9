/*
 * Holds a ware category with its name, active flag, category type, last modified date, branch data
 * and a display flag. It also holds its wares and linked descriptions, both started empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public partial class WareCategory
    {
        public WareCategory()
        {
            this.Wares = new HashSet<Ware>();
            this.WareCategoryDescriptions = new HashSet<WareCategoryDescription>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// IsActive is nullable, so unset is distinct from false.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> WareCategoryTypeId { get; set; }
        public Nullable<System.DateTime> LastModifiedDate { get; set; }
        /// <summary>
        /// This is the only non-nullable flag here, so it is always true or false.
        /// </summary>
        public bool WARE_CATEGORY_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ICollection<Ware> Wares { get; set; }
        public virtual ICollection<WareCategoryDescription> WareCategoryDescriptions { get; set; }
        public virtual WareCategoryType WareCategoryType { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
