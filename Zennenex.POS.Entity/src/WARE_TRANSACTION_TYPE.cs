using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class WARE_TRANSACTION_TYPE
    {
        public WARE_TRANSACTION_TYPE()
        {
            // The collection starts empty rather than null, so movements can be added to a new
            // type without a null check.
            this.WARE_TRANSACTION = new HashSet<WARE_TRANSACTION>();
        }
    
        public int WARE_TRANSACTION_TYPE_ID { get; set; }
        public string WARE_TRANSACTION_TYPE_NAME_VC { get; set; }
    
        public virtual ICollection<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
    }
}
