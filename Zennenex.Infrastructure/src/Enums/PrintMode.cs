namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Colour mode of the invoice printer.
    /// </summary>
    public enum PrintMode
    {
        Thermal,
        MonoColor,
        PolyColor,
        FullColorMode
    }
}
