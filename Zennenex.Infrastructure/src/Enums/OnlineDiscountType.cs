namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Saved in the settings table as the integer; 1 is the stored default.
    /// </summary>
    public enum OnlineDiscountType
    {
        Multiply = 1
    }
}
