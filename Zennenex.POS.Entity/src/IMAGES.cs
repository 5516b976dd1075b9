/*
 * Stores one image as raw bytes with a name, a type string and a modification time. It is linked
 * through four collections to the objects that use it, and the constructor makes all four empty
 * HashSet instances.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class IMAGES
    {
        public IMAGES()
        {
            this.OnlineCategory = new HashSet<OnlineCategory>();
            this.RESTAURANT_IMAGES = new HashSet<RESTAURANT_IMAGES>();
            this.WARE_CATEGORY = new HashSet<WARE_CATEGORY>();
            this.WARE_IMAGES = new HashSet<WARE_IMAGES>();
        }

        public int IMAGES_ID { get; set; }
        public string IMAGES_NAME_VC { get; set; }
        public string IMAGES_TYPE_VC { get; set; }
        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until it is assigned.
        /// </summary>
        public System.DateTime IMAGES_LAST_MODIFIED_DT { get; set; }
        /// <summary>
        /// Null on a new instance. The setter stores the array reference itself, so later changes
        /// the caller makes to that array show through this property.
        /// </summary>
        public byte[] IMAGES_CONTENT_VB { get; set; }
    
        public virtual ICollection<OnlineCategory> OnlineCategory { get; set; }
        public virtual ICollection<RESTAURANT_IMAGES> RESTAURANT_IMAGES { get; set; }
        public virtual ICollection<WARE_CATEGORY> WARE_CATEGORY { get; set; }
        public virtual ICollection<WARE_IMAGES> WARE_IMAGES { get; set; }
    }
}
