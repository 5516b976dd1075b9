namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// How an invoice price is rounded; stored as its number.
    /// </summary>
    public enum RoundPriceType
    {
        RoundDown,
        RoundUp,
        RoundAutomatic,
        Nearest
    }
}
