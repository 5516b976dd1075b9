/*
 * Join row attaching a description to an item; both ids are required ints.
 */
namespace Zennenex.POS.Online.Lorviro.Models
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
