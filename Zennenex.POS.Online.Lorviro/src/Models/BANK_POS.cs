/*
 * Plain entity for one bank POS row and the online orders and FACTURE rows that refer to it. It
 * only carries data and has no behaviour of its own.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class BANK_POS
    {
        public BANK_POS()
        {
            // Both collections start empty rather than null, so code can add related rows to a new
            // instance before it is ever saved or loaded.
            this.OnlineOrders = new HashSet<OnlineOrder>();
            this.FACTUREs = new HashSet<FACTURE>();
        }

        public int BANK_POS_ID { get; set; }
        public string BANK_POS_NAME_VC { get; set; }
        public string BANK_POS_DESCRIPTION_VC { get; set; }
        public int ACCOUNT_ID { get; set; }
        public Nullable<bool> BANK_POS_IS_DEVICE_AVAILABLE_BL { get; set; }
        public string BANK_POS_TERMINAL_IP_ADDRESS_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public int BANK_POS_TYPE_ID { get; set; }
        public Nullable<bool> Bank_POS_Status { get; set; }
    
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        public virtual ICollection<FACTURE> FACTUREs { get; set; }
    }
}
