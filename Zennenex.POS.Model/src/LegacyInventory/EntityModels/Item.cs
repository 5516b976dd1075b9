/*
 * Maps a row of the ITEM table: a stock item in one category and one base inventory. It is
 * measured in a required primary unit and an optional secondary unit and carries minimum, base and
 * price figures. The constructor starts all eight child collections empty, so rows that reference
 * the item can be attached before it is saved. ExitAssignmentContainer reads PrimaryUnit,
 * SecondaryUnit and Name here for its display text. Equality compares Id only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents an item in an inventory.
    /// </summary>
    [Table("ITEM")]
    public class Item : IEquatable<Item>
    {
        #region Ctors
        public Item()
        {
            CostFactureContainerItems = new HashSet<CostFactureContainerItem>();
            DescriptionFormulas = new HashSet<DescriptionFormula>();
            // The property is spelled ExitAssignemntContainers, and code that uses it must keep
            // that spelling.
            ExitAssignemntContainers = new HashSet<ExitAssignmentContainer>();
            PurchaseFactureContainers = new HashSet<PurchaseFactureContainer>();
            ReturnPurchaseFactureContainers = new HashSet<ReturnPurchaseFactureContainer>();
            UtilizableExitAssignments = new HashSet<UtilizableExitAssignmentContainer>();
            ItemRequestContainers = new HashSet<ItemRequestContainer>();
            WareFormulas = new HashSet<WareFormula>();
            
        }
        #endregion


        #region Properties
        [Column("ITEM_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// Limited to 30 characters; ExitAssignmentContainer.ItemName shows "--" when it is null.
        /// </summary>
        [Column("ITEM_NAME_VC")]
        [StringLength(30)]
        public string Name { get; set; }

        [Column("ITEM_CATEGORY_ID")]
        public int ItemCategoryId { get; set; }

        /// <summary>
        /// Non-nullable, unlike Inventory.BaseInventoryId, so each item must name a base inventory;
        /// by naming convention it is the key behind the BaseInventory navigation.
        /// </summary>
        [Column("BASE_INVENTORY_ID")]
        public int BaseInventoryId { get; set; }

        /// <summary>
        /// Required by its type, while SecondaryUnitId is nullable;
        /// ExitAssignmentContainer.ItemSecondaryUnitName shows "--" when no secondary unit is
        /// loaded.
        /// </summary>
        [Column("PRIMARY_UNIT_ID")]
        public int PrimaryUnitId { get; set; }

        [Column("SECONDARY_UNIT_ID")]
        public int? SecondaryUnitId { get; set; }

        [Column("ITEM_CREATION_DATETIME_DT")]
        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// Primary quantities are ints and secondary quantities are doubles throughout, matching
        /// the _IN and _FL column suffixes; both minimums may be null.
        /// </summary>
        [Column("ITEM_MINIMUM_PRIMARY_QUANTITY_IN")]
        public int? MinimumQuantityPrimary { get; set; }

        [Column("ITEM_MINIMUM_SECONDARY_QUANTITY_FL")]
        public double? MinimumQuantitySecondary { get; set; }

        [Column("ITEM_DESCRIPTION_VC")]
        [StringLength(80)]
        public string Descriptions { get; set; }

        [Column("ITEM_BASE_PRIMARY_QUANTITY_IN")]
        public int? BaseQuantityPrimary { get; set; }

        [Column("ITEM_BASE_SECONDARY_QUANTITY_FL")]
        public double? BaseQuantitySecondary { get; set; }

        /// <summary>
        /// Unit prices are stored as whole int values, with no fractional part.
        /// </summary>
        [Column("ITEM_BASE_PRIMARY_UNIT_PRICE_IN")]
        public int? BaseQuantityPrimaryUnitPrice { get; set; }

        [Column("INVENTORY_ITEM_ID")]
        public int? InventoryItemId { get; set; }

        /// <summary>
        /// A nullable bool, so an unset value is distinct from false and must be handled
        /// separately.
        /// </summary>
        [Column("ITEM_IS_ACTIVE_BL")]
        public bool? IsActive { get; set; }

        [Column("ITEM_PRIMARY_UNIT_PRICE_IN")]
        public int? PrimaryUnitPrice { get; set; }

        public bool IsReadyToSale { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public bool? IsDefinedOnServer { get; set; }

        public int? GarnonoId { get; set; }
        #endregion


        #region Virtuals
        public virtual ICollection<CostFactureContainerItem> CostFactureContainerItems { get; set; }
        public virtual ICollection<DescriptionFormula> DescriptionFormulas { get; set; }
        public virtual ICollection<ExitAssignmentContainer> ExitAssignemntContainers { get; set; }
        public virtual Inventory BaseInventory { get; set; }
        public virtual ItemCategory ItemCategory { get; set; }
        public virtual Unit PrimaryUnit { get; set; }
        public virtual Unit SecondaryUnit { get; set; }
        public virtual ICollection<PurchaseFactureContainer> PurchaseFactureContainers { get; set; }
        public virtual ICollection<ReturnPurchaseFactureContainer> ReturnPurchaseFactureContainers { get; set; }
        public virtual ICollection<UtilizableExitAssignmentContainer> UtilizableExitAssignments { get; set; }
        public virtual ICollection<WareFormula> WareFormulas { get; set; }
        public virtual ICollection<ItemRequestContainer> ItemRequestContainers { get; set; }
        #endregion

        /// <summary>
        /// Id only, so two unsaved items that both still have Id 0 compare equal.
        /// </summary>
        public bool Equals(Item other)
        {
            return this.Id == other.Id;
        }
    }
}
