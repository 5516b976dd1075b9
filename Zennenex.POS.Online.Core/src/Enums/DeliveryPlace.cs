/*
 * Byte-backed delivery place with two values: In stored as 0, Out as 1.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum DeliveryPlace : byte
    {
        In = 0,
        Out = 1
    }
}
