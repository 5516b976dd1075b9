/*
 * Describes one stock item: name, category, base inventory, primary and optional secondary unit,
 * quantities, prices and branch ids. Virtual references reach its branch, category, inventory,
 * InventoryItems object and two UNITS objects. Nine collections tie it to purchase, return, exit,
 * request, formula and branch rows. The constructor starts every one of those collections empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ITEM
    {
        public ITEM()
        {
            // All nine collection properties are set to empty HashSet instances, so code can add
            // to any of them on a fresh object without a null check.
            this.ControlCenterBranchItems = new HashSet<ControlCenterBranchItems>();
            this.COST_FACTURE_CONTAINER_ITEM = new HashSet<COST_FACTURE_CONTAINER_ITEM>();
            this.DESCRIPTION_FORMULA = new HashSet<DESCRIPTION_FORMULA>();
            this.EXIT_ASSIGNMENT_CONTAINER = new HashSet<EXIT_ASSIGNMENT_CONTAINER>();
            this.ItemRequestContainers = new HashSet<ItemRequestContainers>();
            this.PURCHASE_FACTURE_CONTAINER = new HashSet<PURCHASE_FACTURE_CONTAINER>();
            this.RETURN_PURCHASE_FACTURE_CONTAINER = new HashSet<RETURN_PURCHASE_FACTURE_CONTAINER>();
            this.UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER>();
            this.WARE_FORMULA_NEW = new HashSet<WARE_FORMULA_NEW>();
        }

        public int ITEM_ID { get; set; }
        public string ITEM_NAME_VC { get; set; }
        /// <summary>
        /// ITEM_CATEGORY_ID, BASE_INVENTORY_ID and PRIMARY_UNIT_ID are plain ints, so a new
        /// instance reads 0 for each until it is assigned.
        /// </summary>
        public int ITEM_CATEGORY_ID { get; set; }
        public int BASE_INVENTORY_ID { get; set; }
        public int PRIMARY_UNIT_ID { get; set; }
        public Nullable<int> SECONDARY_UNIT_ID { get; set; }
        public Nullable<System.DateTime> ITEM_CREATION_DATETIME_DT { get; set; }
        /// <summary>
        /// Primary quantities are held as int and secondary quantities as double, so only the
        /// secondary unit can carry fractions. For example, 2 primary can sit beside 0.5 secondary.
        /// </summary>
        public Nullable<int> ITEM_MINIMUM_PRIMARY_QUANTITY_IN { get; set; }
        public Nullable<double> ITEM_MINIMUM_SECONDARY_QUANTITY_FL { get; set; }
        public string ITEM_DESCRIPTION_VC { get; set; }
        public Nullable<int> ITEM_BASE_PRIMARY_QUANTITY_IN { get; set; }
        public Nullable<double> ITEM_BASE_SECONDARY_QUANTITY_FL { get; set; }
        public Nullable<int> ITEM_BASE_PRIMARY_UNIT_PRICE_IN { get; set; }
        public Nullable<int> INVENTORY_ITEM_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        /// <summary>
        /// A nullable bool, which gives three states (true, false, unset). IsReadyToSale below is a
        /// plain bool that defaults to false.
        /// </summary>
        public Nullable<bool> ITEM_IS_ACTIVE_BL { get; set; }
        public Nullable<int> ITEM_PRIMARY_UNIT_PRICE_IN { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        public bool IsReadyToSale { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<ControlCenterBranchItems> ControlCenterBranchItems { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_ITEM> COST_FACTURE_CONTAINER_ITEM { get; set; }
        public virtual ICollection<DESCRIPTION_FORMULA> DESCRIPTION_FORMULA { get; set; }
        public virtual ICollection<EXIT_ASSIGNMENT_CONTAINER> EXIT_ASSIGNMENT_CONTAINER { get; set; }
        public virtual INVENTORY INVENTORY { get; set; }
        public virtual InventoryItems InventoryItems { get; set; }
        public virtual ITEM_CATEGORY ITEM_CATEGORY { get; set; }
        /// <summary>
        /// UNITS and UNITS1 share a type. Nothing here ties either one to PRIMARY_UNIT_ID or
        /// SECONDARY_UNIT_ID, and both start null.
        /// </summary>
        public virtual UNITS UNITS { get; set; }
        public virtual UNITS UNITS1 { get; set; }
        public virtual ICollection<ItemRequestContainers> ItemRequestContainers { get; set; }
        public virtual ICollection<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER> UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER { get; set; }
        public virtual ICollection<WARE_FORMULA_NEW> WARE_FORMULA_NEW { get; set; }
    }
}
