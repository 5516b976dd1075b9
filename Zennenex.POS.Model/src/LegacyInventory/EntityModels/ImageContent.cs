/*
 * Maps a row of the IMAGES table holding a name, a type string, a last-modified time and the raw
 * image bytes in Content. WareImages links the image to its ware images. Equality compares Id
 * only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that contains a image data.
    /// </summary>
    [Table("IMAGES")]
    public class ImageContent : IEquatable<ImageContent>
    {
        #region Properties
        [Column("IMAGES_ID")]
        [Key]
        public int Id { get; set; }

        [Column("IMAGES_NAME_VC")]
        public string Name { get; set; }

        [Column("IMAGES_TYPE_VC")]
        public string Type { get; set; }

        [Column("IMAGES_LAST_MODIFIED_DT")]
        public DateTime LastModifiedOn { get; set; }

        [Column("IMAGES_CONTENT_VB")]
        public byte[] Content { get; set; }
        #endregion

        #region Ctors
        public ImageContent()
        {
            WareImages = new HashSet<WareImage>();
        }
        #endregion


        #region Virtuals
        /// <summary>
        /// Not declared virtual, unlike the navigations in the other entities, so proxy-based lazy
        /// loading cannot override it; it holds the empty set from the constructor until filled.
        /// </summary>
        public ICollection<WareImage> WareImages { get; set; }
        #endregion

        public bool Equals(ImageContent other)
        {
            return this.Id == other.Id;
        }
    }
}
