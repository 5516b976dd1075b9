/*
 * Maps one DiscountDetail table row that links a discount (DiscountMasterId) to a group
 * (GroupMasterId), with a navigation back to its DiscountMaster. Equality is decided by Id alone.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.Model.Discount.EntityModels
{
    [Table("DiscountDetail")]
    public class DiscountDetail : IBaseEntity, IEquatable<DiscountDetail>
    {
        [Key, Column("Id")]
        public int Id { get; set; }

        [StringLength(100), Column("DiscountName")]
        public string DiscountName { get; set; }

        [Column("DiscountMasterId")]
        public int DiscountMasterId { get; set; }

        [Column("GroupMasterId")]
        public int GroupMasterId { get; set; }
        
        #region NavigationProperties
        /// <summary>
        /// MetaData...
        /// </summary>
        public virtual DiscountMaster DiscountMaster { get; set; }
        #endregion

        /// <summary>
        /// Two details with the same Id count as equal even when their names or foreign keys
        /// differ.
        /// </summary>
        public bool Equals(DiscountDetail other)
        {
            return Id == other.Id;
        }
    }
}
