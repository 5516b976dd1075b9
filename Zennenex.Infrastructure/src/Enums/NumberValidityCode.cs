namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Result of checking a number typed by the user.
    /// </summary>
    public enum NumberValidityCode
    {
        Valid,
        NullValue,
        MustBeNumber,
        OutOfRreange
    }
}
