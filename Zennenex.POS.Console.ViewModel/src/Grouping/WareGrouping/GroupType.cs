/*
 * Ware groups are either Manual or Smart, and Manual is the zero default.
 */
namespace Zennenex.POS.Console.ViewModel.Grouping.WareGrouping
{
    public enum GroupType
    {
        Manual,
        Smart,
    }
}
