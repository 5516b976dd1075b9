/*
 * Holds one goods row of an exit assignment. It points to its parent through ExitAssignmentId and
 * to an Item through ItemId. It keeps a whole primary quantity next to a fractional secondary
 * quantity. Display properties read unit names and the item name through the Item navigation and
 * fall back to "--" when that navigation is missing. Equality requires both Id and ItemId to
 * match.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents a row of exit assigned goods of an exit assignment.
    /// </summary>
    public class ExitAssignmentContainer : IEquatable<ExitAssignmentContainer>, IBaseEntity
    {
        #region Properties
        [Column("EXIT_ASSIGNMENT_CONTAINER_ID")]
        [Key]
        public int Id { get; set; }

        [Column("EXIT_ASSIGNMENT_ID")]
        public int ExitAssignmentId { get; set; }

        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// The primary quantity is whole and the secondary quantity is a double, matching the _IN
        /// and _FL suffixes of their columns.
        /// </summary>
        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }

        [Column("ITEM_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public virtual ExitAssignment ExitAssignment { get; set; }

        /// <summary>
        /// Both Id and ItemId must match, so the same row id paired with a different item is not
        /// equal; this differs from the Id-only comparison in ExitAssignment.
        /// </summary>
        public bool Equals(ExitAssignmentContainer other)
        {
            return this.Id == other.Id && this.ItemId == other.ItemId;
        }

        #endregion
        /// <summary>
        /// NotMapped, so it is never saved or loaded; it holds whatever value code sets during this
        /// instance's life and is 0 otherwise.
        /// </summary>
        [NotMapped]
        public int UnitRelation { get; set; }
        #region DisplayProperties
        public string ItemPrimaryUnitName
        {
            get
            {
                // "--" covers a missing Item and a missing unit alike, but a loaded unit whose
                // Name is null is returned as null; ItemSecondaryUnitName applies the same rule.
                if (this.Item == null || this.Item.PrimaryUnit == null)
                {
                    return "--";
                }
                else
                {
                    return this.Item.PrimaryUnit.Name;
                }
            }
        }
        public string ItemSecondaryUnitName
        {
            get
            {
                if (this.Item == null || this.Item.SecondaryUnit == null)
                {
                    return "--";
                }
                else
                {
                    return this.Item.SecondaryUnit.Name;
                }
            }
        }
        public string ItemName
        {
            get
            {
                if (this.Item == null || this.Item.Name == null)
                {
                    return "--";
                }
                else
                {
                    return this.Item.Name;
                }
            }
        }
        #endregion


        #region Virtuals
        public virtual Item Item { get; set; }
        #endregion
    }
}
