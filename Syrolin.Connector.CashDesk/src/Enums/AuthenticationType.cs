/*
 * Holds the ways a customer can be identified; SendInvoice defaults to UserPhone.
 */
namespace Syrolin.Connector.CashDesk.Enums
{
    public enum AuthenticationType
    {
        UserPhone,
    }
}
