/*
 * Holds an IMAGES record with an integer display-order value; nothing here enforces uniqueness or
 * a range on it.
 */
namespace Zennenex.POS.Entity
{
    public partial class RESTAURANT_IMAGES
    {
        public int RESTAURANT_IMAGES_ID { get; set; }
        public int IMAGES_ID { get; set; }
        public int RESTAURANT_IMAGES_DISPLAY_ORDER { get; set; }

        public virtual IMAGES IMAGES { get; set; }
    }
}
