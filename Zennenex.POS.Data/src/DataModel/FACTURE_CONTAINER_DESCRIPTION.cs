/*
 * Links one invoice line to one description, with that description's price. Both
 * FACTURE_CONTAINER_ID and DESCRIPTION_ID are non-nullable, so every row names both, and each
 * reads 0 until it is set.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public partial class FACTURE_CONTAINER_DESCRIPTION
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
