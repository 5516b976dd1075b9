/*
 * Links a WARE to an image with an optional display order. A null order is distinct from 0, and
 * nothing here stops two rows from sharing one order value.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class WARE_IMAGES
    {
        public int WARE_IMAGES_ID { get; set; }
        public int WARE_ID { get; set; }
        public int IMAGE_ID { get; set; }
        public Nullable<int> WARE_IMAGE_DISPLAY_ORDER_IN { get; set; }
    
        public virtual IMAGES IMAGES { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
