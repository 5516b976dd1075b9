/*
 * Maps WARE_DESCRIPTION rows, each pairing one ware with one description through WareId and
 * DescriptionId, with ForeignKey attributes tying those ids to the navigations. Clone copies the
 * ids and a copy of Description but leaves Ware unset. Ware.Clone calls it for every description
 * row, so Description must be loaded on each of them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_DESCRIPTION")]
    public class WareDescription : ICloneable
    {
        [Key]
        [Column("WARE_DESCRIPTION_ID")]
        public int Id { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }


        [Column("DESCRIPTION_ID")]

        public int DescriptionId { get; set; }


        // Declares a foreign key for the relationship
        [ForeignKey("DescriptionId")]
        public virtual Description Description { get; set; }


        // Declares a foreign key for the relationship
        [ForeignKey("WareId")]
        public virtual Ware Ware { get; set; }

        public object Clone()
        {
            return new  WareDescription()
            {
                Id = Id,
                WareId = WareId,
                DescriptionId = DescriptionId,
                Description = this.Description.Clone() as Description,
            };
        }
    }
}
