/*
 * Carries the outcome of one bank POS payment for an order: a numeric result code, a message and a
 * transaction number, all set through the constructor.
 */
namespace Zennenex.POS.Model.BankPos
{
    public class PaymentResult
    {
        public int Result { get; set; }
        public string Message { get; set; }
        public string TransactionNumber { get; set; }
        public int OrderId { get; set; }

        /// <summary>
        /// The argument order is not the property order: orderId comes first, then result.
        /// </summary>
        public PaymentResult(int orderId, int result, string message, string transactionNumber)
        {
            OrderId = orderId;
            Result = result;
            Message = message;
            TransactionNumber = transactionNumber;
        }
    }
}
