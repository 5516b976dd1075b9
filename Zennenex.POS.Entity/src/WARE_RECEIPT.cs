/*
 * Holds one ware receipt: id, optional serial and date, a user id, a description, optional branch
 * ids, and links to its user, its container lines and its transactions.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class WARE_RECEIPT
    {
        public WARE_RECEIPT()
        {
            // Both collections start empty, so a new receipt can take container lines and
            // transactions without a null check.
            this.WARE_RECEIPT_CONTAINER = new HashSet<WARE_RECEIPT_CONTAINER>();
            this.WARE_TRANSACTION = new HashSet<WARE_TRANSACTION>();
        }
    
        public int WARE_RECEIPT_ID { get; set; }
        public Nullable<int> WARE_RECEIPT_SERIAL_IN { get; set; }
        public Nullable<System.DateTime> WARE_RECEIPT_DATE_DT { get; set; }
        public int USER_ID { get; set; }
        public string WARE_RECEIPT_DESCRIBTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual USERS USERS { get; set; }
        public virtual ICollection<WARE_RECEIPT_CONTAINER> WARE_RECEIPT_CONTAINER { get; set; }
        public virtual ICollection<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
    }
}
