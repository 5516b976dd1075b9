using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// entity class for unit relation .. each item has two units
    /// <see cref="Unit"/> each of these  units has relations within themselves 
    /// , this value represents the number of the secondary unit contained in the primary unit
    /// </summary>
    public class UnitRelation : IEquatable<UnitRelation>
    {
       
        #region Properties

        /// <summary>
        /// gets primary key
        /// </summary>
        [Column("UNIT_RELATION_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foreign keys
        /// </summary>
        [Column("PRIMARY_UNIT_ID")]
        public int PrimaryUnitId { get; set; }

        /// <summary>
        /// gets foreign keys
        /// </summary>
        [Column("SECONDARY_UNIT_ID")]
        public int SecondaryUnitId { get; set; }

        /// <summary>
        /// gets the respected relation
        /// </summary>
        [Column("RELATION_IN")]
        public int Relation { get; set; }

        #region Relations

        /// <summary>
        /// gets or sets the secondary Method
        /// </summary>
        public virtual Unit SecondaryUnit { get; set; }

        /// <summary>
        /// gets or sets the primary Method
        /// </summary>
        public virtual Unit PrimaryUnit { get; set; }

        #endregion //Relations
        #endregion //Properties

        #region Method

        /// <summary>
        /// gets the primary unit
        /// </summary>
        public string PrimaryUnitName => (this.PrimaryUnit == null) ? "--" : this.PrimaryUnit.Name;

        /// <summary>
        /// gets the secondary unit name
        /// </summary>
        public string SecondaryUnitName => (this.SecondaryUnit == null) ? "--" : this.SecondaryUnit.Name;


        /// <summary>
        /// Indicates whether the current unit relation is equal to an 
        /// other arrangement object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current Unit is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(UnitRelation other)
        {
            // Equal only when the key and both unit ids match. Swapping primary and secondary
            // makes the relations unequal.
            return this.Id == other.Id && this.PrimaryUnitId == other.PrimaryUnitId && this.SecondaryUnitId == other.SecondaryUnitId;
        }
    #endregion //Method

}//class
}//ns
