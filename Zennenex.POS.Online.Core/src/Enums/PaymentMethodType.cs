/*
 * Byte-backed payment methods numbered from 1, so a default zero matches no named member.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum PaymentMethodType : byte
    {
        CashOnDelivery = 1,
        PosOnDelivery = 2,
        Paid = 3
    }
}
