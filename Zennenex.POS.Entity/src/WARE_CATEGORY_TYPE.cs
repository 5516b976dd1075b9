/*
 * Names a category type and keeps the set of WARE_CATEGORY rows under it, which the constructor
 * starts empty so categories can be added to a new instance.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;

    public class WARE_CATEGORY_TYPE
    {
        public WARE_CATEGORY_TYPE()
        {
            this.WARE_CATEGORY = new HashSet<WARE_CATEGORY>();
        }

        public int WARE_CATEGORY_TYPE_ID { get; set; }
        public string WARE_CATEGORY_TYPE_NAME_VC { get; set; }

        public virtual System.Collections.Generic.ICollection<WARE_CATEGORY> WARE_CATEGORY { get; set; }
    }
}
