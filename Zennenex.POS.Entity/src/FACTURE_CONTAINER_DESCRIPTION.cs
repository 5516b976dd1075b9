/*
 * Links one invoice line to one description together with the price charged for it.
 * FACTURE_CONTAINER_ID and DESCRIPTION_ID are non-nullable, so every row must name both, and a new
 * object holds 0 for each until they are set.
 */
using System;

namespace Zennenex.POS.Entity
{
    using System;
    
    public class FACTURE_CONTAINER_DESCRIPTION
    {
        public int FACTURE_CONTAINER_DESCRIPTION_ID { get; set; }
        public int FACTURE_CONTAINER_ID { get; set; }
        public int DESCRIPTION_ID { get; set; }
        public Nullable<int> DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual FACTURE_CONTAINER FACTURE_CONTAINER { get; set; }
    }
}
