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
        Nearest,
        // The names Zennenex.POS.Sales.Business's invoice rounding uses, by what each does: Ceil takes the lower step,
        // Normal the higher, Floor the nearest.
        Ceil = RoundDown,
        Normal = RoundUp,
        Floor = RoundAutomatic
    }
}
