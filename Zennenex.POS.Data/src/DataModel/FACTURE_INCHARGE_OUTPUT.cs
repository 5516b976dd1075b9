/*
 * Pairs an in-charge id with an output id as two bare nullable numbers; no navigation property
 * loads either side.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public partial class FACTURE_INCHARGE_OUTPUT
    {
        public int FACTURE_INCHARGE_OUTPUT_ID { get; set; }
        public Nullable<int> FACTURE_INCHARGE_I_ID { get; set; }
        public Nullable<int> FACTURE_OUTPUT_O_ID { get; set; }
    }
}
