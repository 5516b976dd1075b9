using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// One item leaving stock, with primary and secondary quantities. It has no inventory or price
    /// columns.
    /// </summary>
    public class UtilizableExitAssignmentContainer : IEquatable<UtilizableExitAssignmentContainer>
    {
        #region Properties

        /// <summary>
        /// gets primary key
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foreign key 
        /// </summary>
        [Column("UTILIZABLE_EXIT_ASSIGNMENT_ID")]
        public int UtilizableExitAssignmentId { get; set; }

        /// <summary>
        /// gets the respected row number
        /// </summary>
        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        /// <summary>
        /// gets the item Id from <see cref="Item"/>
        /// </summary>
        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// gets the primary quantity
        /// </summary>
        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        /// <summary>
        /// gets the secondary quantity
        /// </summary>
        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }

        /// <summary>
        /// gets the description if any
        /// </summary>
        [Column("ITEM_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        #region Relations

        /// <summary>
        /// gets or sets the respective item instance
        /// </summary>
        public virtual Item Item { get; set; }

        /// <summary>
        /// gets the respective utilizable exit assignment
        /// </summary>
        public virtual UtilizableExitAssignment UtilizableExitAssignment { get; set; }

        #endregion //Relations

        #endregion //Properties

        #region Method

        /// <summary>
        /// Indicates whether the current utilizable exit assignment container is equal to an 
        /// other utilizable exit assignment container object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current UtilizableExitAssignmentContainer is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(UtilizableExitAssignmentContainer other)
        {
            // Both Id and ItemId must match for two exit lines to be equal.
            return this.Id == other.Id && this.ItemId == other.ItemId;
        }

        #endregion //Method

        #region Properties

        /// <summary>
        /// gets the relation for unit relaated to the item
        /// </summary>
        [NotMapped]
        public int UnitRelation { get; set; }

        /// <summary>
        /// gets primary unitname of the current item
        /// </summary>
        public string ItemPrimaryUnitName => (this.Item == null || this.Item.PrimaryUnit == null) ? 
                                              "--" : this.Item.PrimaryUnit.Name;

        /// <summary>
        /// gets the current item secondary unit name
        /// </summary>
        public string ItemSecondaryUnitName => (this.Item == null || this.Item.SecondaryUnit == null) ? 
                                                "--" : this.Item.SecondaryUnit.Name;

        /// <summary>
        /// gets item name
        /// </summary>
        public string ItemName => (this.Item == null || this.Item.Name == null) ? 
                                   "--" : this.Item.Name;

        #endregion //Properties

    }//class
}//ns
