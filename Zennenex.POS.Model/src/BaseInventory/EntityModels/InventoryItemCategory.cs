namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps the InventoryItemCategories table; a null ParentId marks a top-level category.
    /// </summary>
    public class InventoryItemCategory
    {
        /// <summary>
        /// Starts both collections empty so child categories and items can be added before the
        /// category is saved.
        /// </summary>
        public InventoryItemCategory()
        {
            ChildCategories = new HashSet<InventoryItemCategory>();
            InventoryItems = new HashSet<InventoryItem>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Items are always tied to a category, but a category's own parent is optional.
        /// </summary>
        public int TenantId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public int? ParentId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual InventoryItemCategory ParentCategory { get; set; }
        public virtual ICollection<InventoryItemCategory> ChildCategories { get; set; }
        public virtual ICollection<InventoryItem> InventoryItems { get; set; }
    }
}
