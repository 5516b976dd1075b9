/*
 * Plain entity for one stored image, holding its name, type, last-modified time and raw bytes. It
 * also lists the ware, online category and ware category rows that use it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class IMAGE
    {
        public IMAGE()
        {
            this.WARE_IMAGES = new HashSet<WARE_IMAGES>();
            this.OnlineCategories = new HashSet<OnlineCategory>();
            this.WARE_CATEGORY = new HashSet<WARE_CATEGORY>();
        }

        public int IMAGES_ID { get; set; }
        public string IMAGES_NAME_VC { get; set; }
        public string IMAGES_TYPE_VC { get; set; }
        public System.DateTime IMAGES_LAST_MODIFIED_DT { get; set; }
        /// <summary>
        /// The image data is a byte array on the entity itself, so loading an IMAGE brings its full
        /// content with it.
        /// </summary>
        public byte[] IMAGES_CONTENT_VB { get; set; }
    
        public virtual ICollection<WARE_IMAGES> WARE_IMAGES { get; set; }
        public virtual ICollection<OnlineCategory> OnlineCategories { get; set; }
        public virtual ICollection<WARE_CATEGORY> WARE_CATEGORY { get; set; }
    }
}
