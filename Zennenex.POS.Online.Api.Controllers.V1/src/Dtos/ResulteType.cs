namespace Zennenex.POS.Online.Api.Dtos
{
    /// <summary>
    /// Byte-backed so it casts straight into ResultDto.ResultType; 0 is neither value.
    /// </summary>
    public enum ResulteType : byte
    {
        Success = 1,
        Error = 2
    }
}
