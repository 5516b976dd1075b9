/*
 * Attaches one DESCRIPTION to a TempOrderItem with an optional price and branch ids.
 * TempOrderItemId and DESCRIPTION_ID are non-nullable ints, so they default to 0 if never
 * assigned.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class TempOrderItemDescription
    {
        public int Id { get; set; }
        public int TempOrderItemId { get; set; }
        public int DESCRIPTION_ID { get; set; }
        public Nullable<int> DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }

        public virtual Branches Branches { get; set; }
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual TempOrderItem TempOrderItem { get; set; }
    }
}
