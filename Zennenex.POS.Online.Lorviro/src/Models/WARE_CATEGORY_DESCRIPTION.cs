/*
 * Join row attaching a description to an item category; both keys are non-nullable ints, so every
 * row needs a category and a description.
 */
namespace Zennenex.POS.Online.Lorviro.Models
{
    public class WARE_CATEGORY_DESCRIPTION
    {
        public int WARE_CATEGORY_DESCRIPTION_ID { get; set; }
        public int WARE_CATEGORY_ID { get; set; }
        public int DESCRIPTION_ID { get; set; }

        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
    }
}
