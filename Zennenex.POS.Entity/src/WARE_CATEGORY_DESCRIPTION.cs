/*
 * Links one WARE_CATEGORY to one DESCRIPTION through two non-nullable ids, so each row stands for
 * a single pairing.
 */
namespace Zennenex.POS.Entity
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
