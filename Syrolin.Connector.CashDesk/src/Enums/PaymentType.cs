/*
 * Names the payment methods a caller passes to SendInvoice and Pay.
 */
namespace Syrolin.Connector.CashDesk.Enums
{
    public enum PaymentType
    {
        Cash,
        Inquiry,
        Cart,
    }
}
