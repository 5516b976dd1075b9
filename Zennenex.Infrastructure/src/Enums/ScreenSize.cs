namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// The monitor size read from the config file as an integer; B15_Inch is the default there.
    /// </summary>
    public enum ScreenSize
    {
        B15_Inch,
        A17_Inch,
        Normal,
        Big,
        Full,
        Medium,
        ThreeSections
    }
}
