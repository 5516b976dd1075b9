/*
 * Records one credit card transaction: card and member branch, time, credit amount, user, optional
 * facture and bank details, and flags for gift charges and returned deductions.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CREDIT_CARD_TRANSACTION
    {
        public int TRANSACTION_ID { get; set; }
        /// <summary>
        /// Every field except TRANSACTION_ID is nullable, so a transaction row need not name a
        /// card.
        /// </summary>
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
        public Nullable<int> TransactionType { get; set; }
    }
}
