/*
 * Maps one ware row of a cost invoice: the ware, the menu it belongs to, a fractional quantity and
 * a price. Display properties read the menu and ware names through the navigation properties,
 * using "--" when either is missing. Clone makes a detached copy for editing. Equality compares Id
 * alone.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class CostFactureContainerWare : IEquatable<CostFactureContainerWare>, IBaseEntity , ICloneable
    {
        /// <summary>
        /// The key column is named COST_FACTURE_CONTAINER_WARE, without the _ID suffix used by the
        /// other key columns.
        /// </summary>
        [Key]
        [Column("COST_FACTURE_CONTAINER_WARE")]
        public int Id { get; set; }

        [Column("COST_FACTURE_ID")]
        public int CostFactureId { get; set; }

        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }

        [Column("MENU_ID")]
        public int MenuId { get; set; }

        [Column("WARE_QUANTITY_FL")]
        public double Quantity { get; set; }

        [Column("WARE_PRICE_IN")]
        public int Price { get; set; }

        [Column("WARE_DESCRIPTION_VC"), StringLength(2000)]
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public virtual CostFacture CostFacture { get; set; }
        public virtual Menu Menu { get; set; }
        public virtual Ware Ware { get; set; }

        public bool Equals(CostFactureContainerWare other)
        {
            return this.Id == other.Id;
        }

        /// <summary>
        /// NotMapped, so it is not stored, and Clone leaves it at 0 in the copy.
        /// </summary>
        [NotMapped]
        public int UnitRelation { get; set; }

        #region Display Data

        public string MenuName
        {
            get
            {
                // Gives "--" when the menu is not loaded or has no name.
                return (this.Menu == null || this.Menu.Name == null) ? "--" : this.Menu.Name;
            }
        }
        public string WareName
        {
            get
            {
                return (this.Ware == null || this.Ware.Name == null) ? "--" : this.Ware.Name;
            }
        }

        #endregion

        /// <summary>
        /// Copies the mapped scalar values and replaces Menu with the object that Menu.Clone
        /// returns, cast with as, so the result is null if that object is not a Menu. CostFacture,
        /// Ware and UnitRelation stay at their defaults, so WareName on a copy returns "--" until
        /// Ware is set again.
        /// </summary>
        public object Clone()
        {
            return new CostFactureContainerWare()
            {
                Id = this.Id,
                CostFactureId = this.CostFactureId,
                RowNumber = this.RowNumber,
                WareId = this.WareId,
                MenuId = this.MenuId,
                Quantity = this.Quantity,
                Price = this.Price,
                Descriptions = this.Descriptions,
                BranchId = this.BranchId,
                BranchEntityId = this.BranchEntityId,
                Menu = this.Menu == null ? null : this.Menu.Clone() as Menu
            };
        }
    }
}
