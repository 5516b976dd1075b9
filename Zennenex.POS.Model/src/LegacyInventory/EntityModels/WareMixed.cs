/*
 * Maps WARE_MIXED rows, each holding a name, a count and a description that relate two wares
 * through WareId and WareChildId. The type has no navigation properties, so Clone, which copies
 * all six fields, yields a full independent copy. Equals compares Id only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_MIXED")]
    public class WareMixed : IEquatable<WareMixed>, ICloneable
    {
        [Key]
        [Column("WARE_MIXED_ID")]
        public int Id { get; set; }

        [Column("WARE_MIXED_NAME_VC")]
        public string Name { get; set; }

        /// <summary>
        /// Count is an int, so a fractional amount cannot be stored here.
        /// </summary>
        [Column("WARE_MIXED_COUNT_IN")]
        public int Count { get; set; }

        [Column("WARE_MIXED_DESCRIPTION_VC")]
        public string Description { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }

        [Column("WARE_ID_CHILD")]
        public int WareChildId { get; set; }

        public bool Equals(WareMixed other)
        {
            return Id == other.Id;
        }

        public object Clone()
        {
            return new WareMixed
            {
                Id = Id,
                Name = Name,
                Count = Count,
                Description = Description,
                WareId = WareId,
                WareChildId = WareChildId
            };
        }
    }
}
