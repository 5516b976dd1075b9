/*
 * Join row linking an item to an image, with an optional number for ordering the item's images.
 */
using System;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class WARE_IMAGES
    {
        public int WARE_IMAGES_ID { get; set; }
        public int WARE_ID { get; set; }
        public int IMAGE_ID { get; set; }
        public Nullable<int> WARE_IMAGE_DISPLAY_ORDER_IN { get; set; }

        public virtual IMAGE IMAGE { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
