/*
 * Contract for sending an order's price to a payment terminal at a given address, and for
 * cancelling the payment.
 */
using Zennenex.POS.Model.BankPos;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IBankPosPaymentService
    {
        PaymentResult DoPayment(int orderId, int price, string terminalAddress, string extraNeedCodes = null);
        void CancelPayment();
    }
}
