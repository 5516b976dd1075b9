/*
 * Describes one storage place by name, keeper, flags and optional account, branch and base ids.
 * Virtual references reach an ACCOUNT, a Branches object and an Inventories object. Six
 * collections, which the constructor starts empty, link it to items, formulas and purchase, return
 * and cost container rows.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class INVENTORY
    {
        public INVENTORY()
        {
            // Every collection property of this class is created here as an empty HashSet, so a
            // new instance never starts with a null collection.
            this.COST_FACTURE_CONTAINER_ITEM = new HashSet<COST_FACTURE_CONTAINER_ITEM>();
            this.DESCRIPTION_FORMULA = new HashSet<DESCRIPTION_FORMULA>();
            this.ITEM = new HashSet<ITEM>();
            this.PURCHASE_FACTURE_CONTAINER = new HashSet<PURCHASE_FACTURE_CONTAINER>();
            this.RETURN_PURCHASE_FACTURE_CONTAINER = new HashSet<RETURN_PURCHASE_FACTURE_CONTAINER>();
            this.WARE_FORMULA_NEW = new HashSet<WARE_FORMULA_NEW>();
        }
    
        public int INVENTORY_ID { get; set; }
        public string INVENTORY_NAME_VC { get; set; }
        public string INVENTORY_STORE_KEEPER_VC { get; set; }
        /// <summary>
        /// A plain bool, so it is false unless set.
        /// </summary>
        public bool INVENTORY_IS_UTILIZABLE_BL { get; set; }
        public string INVENTORY_DESCRIPTION_VC { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        /// <summary>
        /// Nullable here, while ITEM.BASE_INVENTORY_ID is a plain int, so only this side can
        /// express the absence of a value.
        /// </summary>
        public Nullable<int> BASE_INVENTORY_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_ITEM> COST_FACTURE_CONTAINER_ITEM { get; set; }
        public virtual ICollection<DESCRIPTION_FORMULA> DESCRIPTION_FORMULA { get; set; }
        /// <summary>
        /// Inventories is a separate class whose own INVENTORY collection holds objects of this
        /// type. The two can therefore reference each other, but neither side updates the other.
        /// </summary>
        public virtual Inventories Inventories { get; set; }
        public virtual ICollection<ITEM> ITEM { get; set; }
        public virtual ICollection<PURCHASE_FACTURE_CONTAINER> PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual ICollection<WARE_FORMULA_NEW> WARE_FORMULA_NEW { get; set; }
    }
}
