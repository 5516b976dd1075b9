/*
 * Pairs an incharge id with an output id as two nullable ints. With no navigation properties,
 * related rows must be looked up by these ids.
 */
using System;

namespace Zennenex.POS.Entity
{
    public class FACTURE_INCHARGE_OUTPUT
    {
        public int FACTURE_INCHARGE_OUTPUT_ID { get; set; }
        public Nullable<int> FACTURE_INCHARGE_I_ID { get; set; }
        public Nullable<int> FACTURE_OUTPUT_O_ID { get; set; }
    }
}
