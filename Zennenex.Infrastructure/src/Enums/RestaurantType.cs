namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Kind of restaurant the console serves; stored in the config file as its number.
    /// </summary>
    public enum RestaurantType
    {
        FastFood,
        ComplexRestaurant,
        HasTable
    }
}
