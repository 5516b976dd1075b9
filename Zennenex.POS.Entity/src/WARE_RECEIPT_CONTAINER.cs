/*
 * Holds one line of a ware receipt: a ware id, two double quantities, a nullable input quantity,
 * and the ids and links to its ware and its receipt.
 */
using System;

namespace Zennenex.POS.Entity
{
    public class WARE_RECEIPT_CONTAINER
    {
        public int WARE_RECEIPT_CONTAINER_ID { get; set; }
        public int WARE_RECEIPT_ID { get; set; }
        public int WARE_ID { get; set; }
        public double WARE_RECEIPT_CONTAINER_PERVIOUS_QUANTITY_FL { get; set; }
        public double WARE_RECEIPT_CONTAINER_REAL_PERVIOUS_QUANTITY_FL { get; set; }
        public Nullable<double> WARE_RECEIPT_CONTAINER_INPUT_QUANTITY_FL { get; set; }
    
        public virtual WARE WARE { get; set; }
        public virtual WARE_RECEIPT WARE_RECEIPT { get; set; }
    }
}
