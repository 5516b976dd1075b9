/*
 * Maps a FoodSyncStrategyType to a new IFoodSyncStartegy instance, with one creation method for
 * each concrete strategy.
 */
using System;
using Garnono.Core.Enums;

namespace Garnono.DataTier.Strategies
{
    /// <summary>
    /// کلاس تولید کننده
    /// استراتژی اطلاعات غذا
    /// </summary>
    public class FoodSyncStrategyFactory
    {
        /// <summary>
        /// Each call returns a fresh instance. Enum values other than Ware and MenuContainer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static IFoodSyncStartegy GetFoodSyncStrategy(FoodSyncStrategyType foodType)
        {
            switch (foodType)
            {
                case FoodSyncStrategyType.Ware:
                    return CreateWareSyncStrategy();
                case FoodSyncStrategyType.MenuContainer:
                    return CreateMenuContainerSyncStrategy();
                default:
                    throw new ArgumentOutOfRangeException(
                        @"در تنظیمات برنامه تنظیم شماره ۹۲۸ مقدار ندارد.");
            }
        }

        public static WareSyncStrategy CreateWareSyncStrategy()
        {
            return new WareSyncStrategy();
        }

        public static MenuContainerSyncStrategy CreateMenuContainerSyncStrategy()
        {
            return new MenuContainerSyncStrategy();
        }
    }
}
