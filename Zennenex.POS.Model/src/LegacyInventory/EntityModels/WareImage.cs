/*
 * Maps WARE_IMAGES rows, each attaching one image content to one ware with a display order; Equals
 * compares Id only.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_IMAGES")]
    public class WareImage:IEquatable<WareImage>
    {
        [Key]
        [Column("WARE_IMAGES_ID")]
        public int Id { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }

        /// <summary>
        /// ImageContentId maps to the IMAGE_ID column; DisplayOrder is a plain int, and nothing
        /// here keeps it unique per ware.
        /// </summary>
        [Column("IMAGE_ID")]
        public int ImageContentId { get; set; }

        [Column("WARE_IMAGE_DISPLAY_ORDER_IN")]
        public int DisplayOrder { get; set; }

        public virtual Ware Ware { get; set; }

        public virtual ImageContent ImageContent { get; set; }

        public bool Equals(WareImage other)
        {
            return this.Id == other.Id;
        }
    }
}
