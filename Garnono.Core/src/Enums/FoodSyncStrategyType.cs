namespace Garnono.Core.Enums
{
    /// <summary>
    /// The <see cref="FoodSyncStrategyType"/> enum
    /// defines the building strategy of foods and lists of imported zennenex foods into target garnono config db
    /// </summary>
    public enum FoodSyncStrategyType
    {
        /// <summary>
        /// Use wares for foods
        /// </summary>
        Ware = 1,
        /// <summary>
        /// Use menu containers for foods
        /// </summary>
        MenuContainer = 2
    }
}
