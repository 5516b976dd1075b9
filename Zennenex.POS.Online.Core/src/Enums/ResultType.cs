/*
 * Byte-backed call outcomes; UnKnown at 0 is the default, so an unset result never reads as
 * Success.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum ResultType: byte
    {
        UnKnown=0,
        Success=1,
        Fail=2,
        AuthFail=3,
        Timeout=4
    }
}
