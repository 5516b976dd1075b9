/*
 * Byte-backed store states; Offline aliases OutOfService, so both compare equal as 0.
 */
namespace Zennenex.POS.Online.Core.Enums
{
    public enum StoreStatusType : byte
    {
        OutOfService = 0,
        UpAndRunning = 1,
        Closed = 2,
        Offline = OutOfService
    }
}
