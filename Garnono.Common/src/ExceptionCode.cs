namespace Garnono.Common
{
    /// <summary>
    /// Codes carried by DorlelioException.
    /// </summary>
    public enum ExceptionCode
    {
        GetDataException = 20,
        SyncFailed = 21
    }
}
