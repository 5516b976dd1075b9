/*
 * Chooses which descriptions to select: all of them, by ware category or by ware.
 */
namespace Zennenex.POS.Model
{
    public enum SelectDescriptionTypes
    {
        AllDescriptions = 1,
        WareCategoryDescriptions = 2,
        WareDescriptions = 3
    }
}
