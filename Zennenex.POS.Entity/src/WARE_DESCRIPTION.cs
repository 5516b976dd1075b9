/*
 * Links one WARE to one DESCRIPTION; both ids are non-nullable ints, so each row holds one
 * pairing.
 */
namespace Zennenex.POS.Entity
{
    public class WARE_DESCRIPTION
    {
        public int WARE_DESCRIPTION_ID { get; set; }
        public int WARE_ID { get; set; }
        public int DESCRIPTION_ID { get; set; }
    
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
