namespace Zennenex.Infrastructure.Enums
{
    public enum DiscountType
    {
        Price,
        Percent,
        ByPrice = Price,
        ByPercent = Percent
    }
}
