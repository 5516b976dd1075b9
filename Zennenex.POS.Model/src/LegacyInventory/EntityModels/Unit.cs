using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// entity class for unit
    /// </summary>
    [Table("UNITS")]
    public class Unit : IEquatable<Unit>
    {
        #region Constructors

        /// <summary>
        /// All four collections start empty, so a new unit can be linked to items and relations
        /// before saving.
        /// </summary>
        public Unit()
        {
            // A unit may serve as the primary unit of some items and the secondary unit of others,
            // so both sides are kept.
            this.PrimaryItems = new HashSet<Item>();
            this.SecondaryItems = new HashSet<Item>();
            // Relations are held from both ends. A unit relation row appears in one unit's primary
            // list and another unit's secondary list.
            this.SecondaryUnitRelations = new HashSet<UnitRelation>();
            this.PrimaryUnitRelations = new HashSet<UnitRelation>();
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// gets primary key
        /// </summary>
        [Column("UNIT_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets the respected unit name
        /// </summary>
        [Column("UNIT_NAME_VC")]
        [StringLength(50)]
        public string Name { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        /// <summary>
        /// if any unit in stock has been defined on server and being
        /// correlated for 'Identity' then this value indicates this 
        /// state
        /// 'false' means is not defined on server
        /// yet , if it is 'null' value' then it has not been correlated at all
        /// </summary>
        public bool? IsDefinedOnServer { get; set; }

        /// <summary>
        /// gets or sets the garnono Id if any
        /// </summary>
        public int? GarnonoId { get; set; }

        /// <summary>
        /// Gets or sets external accounting Id
        /// </summary>
        public string ExternalAccountingId { get; set; }

        #region Relation

        /// <summary>
        /// gets the related items as primary unit
        /// </summary>
        public virtual ICollection<Item> PrimaryItems { get; set; }

        /// <summary>
        /// gets the related items as secondary unit
        /// </summary>
        public virtual ICollection<Item> SecondaryItems { get; set; }
        /// <summary>
        /// gets the whole unit related to the current <see cref="Unit.Id"/> 
        /// as secondary Method
        /// </summary>
        public virtual ICollection<UnitRelation> SecondaryUnitRelations { get; set; }

        /// <summary>
        /// gets the whole unit related to the current <see cref="Unit.Id"/> 
        /// as primary Method
        /// </summary>
        public virtual ICollection<UnitRelation> PrimaryUnitRelations { get; set; }

        #endregion //Relations

        #endregion //Properties

        #region Method

        /// <summary>
        /// Indicates whether the current unit is equal to an 
        /// other unit object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current Unit is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(Unit other)
        {
            // Equality is by key only. Units with the same name but different Ids are not equal.
            return this.Id == other.Id;
        }
        #endregion //Method
    }//class
}//ns Zennenex.POS.Model.LegacyInventory
