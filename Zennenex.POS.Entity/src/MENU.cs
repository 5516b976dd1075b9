/*
 * Describes a named menu with a description, nullable branch fields and a server flag. It gathers
 * the records that point at it: price rows in MENU_CONTAINER, kitchen monitor steps, members,
 * invoice and cost rows, control center entries, GarnonoFood, temporary order items and ware
 * formulas. Prices for wares are kept in MENU_CONTAINER rows, not on the menu itself.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class MENU
    {
        /// <summary>
        /// All ten collections start as empty HashSets, so a new menu never yields null for them
        /// until a setter replaces one. Sets use reference equality, so two objects with the same
        /// ID both remain.
        /// </summary>
        public MENU()
        {
            this.ControlCenterBranchExcludedWares = new HashSet<ControlCenterBranchExcludedWares>();
            this.ControlCenterBranchMenus = new HashSet<ControlCenterBranchMenus>();
            this.COST_FACTURE_CONTAINER_WARE = new HashSet<COST_FACTURE_CONTAINER_WARE>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.KITCHEN_MONITOR_STEP = new HashSet<KITCHEN_MONITOR_STEP>();
            this.MEMBER = new HashSet<MEMBER>();
            this.MENU_CONTAINER = new HashSet<MENU_CONTAINER>();
            this.GarnonoFood = new HashSet<GarnonoFood>();
            this.TempOrderItem = new HashSet<TempOrderItem>();
            this.WARE_FORMULA_NEW = new HashSet<WARE_FORMULA_NEW>();
        }
    
        public int MENU_ID { get; set; }
        public string MENU_NAME_VC { get; set; }
        public string MENU_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        /// <summary>
        /// Nullable, so readers must handle null as well as true and false.
        /// </summary>
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<ControlCenterBranchExcludedWares> ControlCenterBranchExcludedWares { get; set; }
        public virtual ICollection<ControlCenterBranchMenus> ControlCenterBranchMenus { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_WARE> COST_FACTURE_CONTAINER_WARE { get; set; }
        public virtual ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_STEP> KITCHEN_MONITOR_STEP { get; set; }
        public virtual ICollection<MEMBER> MEMBER { get; set; }
        /// <summary>
        /// Each entry pairs a ware with its price in this menu, so finding a ware's price means
        /// searching this set by WARE_ID.
        /// </summary>
        public virtual ICollection<MENU_CONTAINER> MENU_CONTAINER { get; set; }
        public virtual ICollection<GarnonoFood> GarnonoFood { get; set; }
        public virtual ICollection<TempOrderItem> TempOrderItem { get; set; }
        public virtual ICollection<WARE_FORMULA_NEW> WARE_FORMULA_NEW { get; set; }
    }
}
