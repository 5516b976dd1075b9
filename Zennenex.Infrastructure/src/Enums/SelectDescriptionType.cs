namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Which descriptions the order screen offers and how they are shown; saved in the settings
    /// table as the integer.
    /// </summary>
    public enum SelectDescriptionType
    {
        Name,
        Number,
        Both,
        Description,
        Description2,
        Description3,
        ByWare,
        ByCategory,
        WareCustomized,
        CategoryCustomized
    }
}
