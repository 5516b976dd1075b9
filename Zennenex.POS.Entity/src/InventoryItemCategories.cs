/*
 * Describes a category of inventory items, with tenant, branch, name, code and optional ParentId.
 * It holds collections of items, ITEM_CATEGORY objects and other categories of its own type, all
 * started empty by the constructor.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class InventoryItemCategories
    {
        public InventoryItemCategories()
        {
            this.InventoryItemCategories1 = new HashSet<InventoryItemCategories>();
            this.InventoryItems = new HashSet<InventoryItems>();
            this.ITEM_CATEGORY = new HashSet<ITEM_CATEGORY>();
        }

        public int Id { get; set; }
        public int TenantId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public Nullable<int> ParentId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        /// <summary>
        /// InventoryItemCategories1 is a collection and InventoryItemCategories2 a single
        /// reference, both of this same type, so categories can point at one another. This class
        /// links neither of them to ParentId.
        /// </summary>
        public virtual ICollection<InventoryItemCategories> InventoryItemCategories1 { get; set; }
        public virtual InventoryItemCategories InventoryItemCategories2 { get; set; }
        public virtual ICollection<InventoryItems> InventoryItems { get; set; }
        public virtual ICollection<ITEM_CATEGORY> ITEM_CATEGORY { get; set; }
    }
}
