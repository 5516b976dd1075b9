using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    /// <summary>
    /// One stock movement of a ware. FACTURE_ID and WARE_RECEIPT_ID are nullable, so a movement can
    /// be stored without an invoice or a receipt.
    /// </summary>
    public class WARE_TRANSACTION
    {
        public int WARE_TRANSACTION_ID { get; set; }
        public int WARE_ID { get; set; }
        public int WARE_TRANSACTION_TYPE_ID { get; set; }
        public double WARE_TRANSACTION_QUANTITY_FL { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
        public Nullable<int> WARE_RECEIPT_ID { get; set; }
        public Nullable<System.DateTime> WARE_TRANSACTION_DATE_DT { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual FACTURE FACTURE { get; set; }
        public virtual WARE WARE { get; set; }
        public virtual WARE_RECEIPT WARE_RECEIPT { get; set; }
        public virtual WARE_TRANSACTION_TYPE WARE_TRANSACTION_TYPE { get; set; }
    }
}
