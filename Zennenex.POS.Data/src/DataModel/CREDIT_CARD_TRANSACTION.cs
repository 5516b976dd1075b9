/*
 * Logs one credit change on a card, together with the user, facture and bank involved, and every
 * field except TRANSACTION_ID may be null.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CREDIT_CARD_TRANSACTION
    {
        public int TRANSACTION_ID { get; set; }
        public Nullable<int> CARD_ID { get; set; }
        public Nullable<int> MEMBER_BRANCH_ID { get; set; }
        public Nullable<System.DateTime> TRANSACTION_TIMEDATE_DT { get; set; }
        public Nullable<int> TRANSACTION_CREDIT_IN { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
        public Nullable<int> BankAmountReceive { get; set; }
        public Nullable<bool> IsChargeCreditCardGift { get; set; }
        public Nullable<int> BankId { get; set; }
        public Nullable<bool> IsReturnDeductionAmount { get; set; }
        /// <summary>
        /// This is a bare int with no enum in this class, so its values are read by number, and
        /// null is allowed as well.
        /// </summary>
        public Nullable<int> TransactionType { get; set; }
    }
}
