/*
 * Maps a row of the INVENTORY table: a named inventory with a storekeeper name, a utilizable flag,
 * optional account and base inventory ids, and branch fields. The constructor gives each of its
 * six child collections an empty set, so purchase, return, cost, formula and item rows can be
 * attached before anything is loaded. The virtual navigations can also be filled lazily. Equality
 * compares Id only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents a logical inventory.
    /// </summary>
    [Table("INVENTORY")]
    public class Inventory : IEquatable<Inventory>,IBaseEntity
    {
        #region Ctors
        public Inventory()
        {
            CostFactureContainerItems = new HashSet<CostFactureContainerItem>();
            DescriptionFormulas = new HashSet<DescriptionFormula>();
            Items = new HashSet<Item>();
            PurchaseFactureContainers = new HashSet<PurchaseFactureContainer>();
            ReturnPurchaseFactureContainers = new HashSet<ReturnPurchaseFactureContainer>();
            WareFormulas = new HashSet<WareFormula>();
        }
        #endregion


        #region Properties
        [Column("INVENTORY_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Required and limited to 30 characters; ExitAssignment shows this value in
        /// SourceInventoryName and DestinationInventoryName, or "--" when it is null.
        /// </summary>
        [Column("INVENTORY_NAME_VC")]
        [Required, StringLength(30)]
        public string Name { get; set; }

        [Column("INVENTORY_STORE_KEEPER_VC")]
        [StringLength(30)]
        public string StoreKeeperName { get; set; }

        [Column("INVENTORY_IS_UTILIZABLE_BL")]
        public bool IsUtilizable { get; set; }

        [Column("INVENTORY_DESCRIPTION_VC")]
        [StringLength(80)]
        public string Descriptions { get; set; }

        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }

        /// <summary>
        /// Nullable, and no navigation property for it is declared in this class, so the inventory
        /// it refers to has to be looked up by this id.
        /// </summary>
        [Column("BASE_INVENTORY_ID")]
        public int? BaseInventoryId { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        /// <summary>
        /// A nullable bool, so besides true and false it can be unset; code that tests it must
        /// handle null.
        /// </summary>
        public bool? IsDefinedOnServer { get; set; }
        #endregion


        #region Virtuals
        public virtual ICollection<CostFactureContainerItem> CostFactureContainerItems { get; set; }
        public virtual ICollection<DescriptionFormula> DescriptionFormulas { get; set; }
        public virtual ICollection<Item> Items { get; set; }
        public virtual ICollection<PurchaseFactureContainer> PurchaseFactureContainers { get; set; }
        public virtual ICollection<ReturnPurchaseFactureContainer> ReturnPurchaseFactureContainers { get; set; }
        public virtual ICollection<WareFormula> WareFormulas { get; set; }
        #endregion

        /// <summary>
        /// Id only, so two unsaved inventories that both still have Id 0 compare equal.
        /// </summary>
        public bool Equals(Inventory other)
        {
            return this.Id == other.Id;
        }
    }
}
