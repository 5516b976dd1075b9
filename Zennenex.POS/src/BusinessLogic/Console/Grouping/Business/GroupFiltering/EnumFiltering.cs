/*
 * Three filter kinds numbered from 1, so the default value 0 names none.
 */
namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering
{
    public enum EnumFiltering
    {
        CountOfBuyingInPeriodFiltering = 1,
        PriceOfBuyingInPeriodFiltering = 2,
        WareCategoryFiltering = 3
    }
}
