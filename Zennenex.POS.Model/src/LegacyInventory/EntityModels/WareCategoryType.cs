/*
 * Maps a named ware category type whose key the application assigns rather than the database,
 * together with the categories that use it. Clone copies only Id and Name, so the copy's
 * WareCategories is the empty set the constructor creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareCategoryType:ICloneable
    {
        public WareCategoryType()
        {
            WareCategories = new HashSet<WareCategory>();
        }

        /// <summary>
        /// Because of DatabaseGeneratedOption.None, every insert must supply Id; two new rows left
        /// at the default 0 would share the same key.
        /// </summary>
        [Column("WARE_CATEGORY_TYPE_ID")]
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int Id { get; set; }

        [Column("WARE_CATEGORY_TYPE_NAME_VC")]
        [StringLength(1000)]
        public string Name { get; set; }

        public virtual ICollection<WareCategory> WareCategories { get; set; }

        public object Clone()
        {
            return new  WareCategoryType()
            {
                Id = Id,
                Name = Name
            };
        }
    }
}
