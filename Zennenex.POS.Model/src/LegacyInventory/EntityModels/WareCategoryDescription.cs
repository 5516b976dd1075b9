/*
 * Links one ware category to one description by their ids and has navigations to both. Clone
 * copies the three ids and a copy of Description but leaves the WareCategory navigation unset, so
 * Description must be loaded before Clone is called.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareCategoryDescription:ICloneable
    {
        [Key]
        [Column("WARE_CATEGORY_DESCRIPTION_ID")]
        public int Id { get; set; }

        [Column("WARE_CATEGORY_ID")]

        public int WareCategoryId { get; set; }


        [Column("DESCRIPTION_ID")]

        public int DescriptionId { get; set; }


        public virtual Description Description { get; set; }

        public virtual WareCategory WareCategory { get; set; }


        public object Clone()
        {
            return new  WareCategoryDescription()
            {
                Id = Id,
                WareCategoryId = WareCategoryId,
                DescriptionId = DescriptionId,
                Description = this.Description.Clone() as Description,
            };
        }
    }
}
