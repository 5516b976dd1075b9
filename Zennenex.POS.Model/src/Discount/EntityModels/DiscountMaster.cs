/*
 * Maps a DiscountMaster table row: a named discount with an optional fixed amount, an optional
 * percentage and an active flag. It also holds the DiscountDetail rows that point back to it
 * through DiscountMasterId. Equality compares Id only.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.Model.Discount.EntityModels
{
    [Table("DiscountMaster")]
    public class DiscountMaster : IBaseEntity, IEquatable<DiscountMaster>
    {
        [Key,Column("Id")]
        public int Id { get; set; }

        [StringLength(100), Column("DiscountName")]
        public string DiscountName { get; set; }

        /// <summary>
        /// Price and Percent are both nullable integers, so a row may carry either, both or
        /// neither; nothing here requires exactly one of them.
        /// </summary>
        [Column("Price")]
        public int? Price { get; set; }

        [Column("Percent")]
        public int? Percent { get; set; }

        [Column("IsActive")]
        public bool IsActive { get; set; }

        #region NavigationProperty
        /// <summary>
        /// Foreign Key
        /// </summary>
        public virtual ICollection<DiscountDetail> DiscountDetails { get; set; }
        #endregion

        public bool Equals(DiscountMaster other)
        {
            return Id == other.Id;
        }
    }
}
