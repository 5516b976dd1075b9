/*
 * Which descriptions to select, numbered from 1, so zero matches no member.
 */
namespace Zennenex.POS.Model.SettingController.EntityModels
{
    public enum SelectDescriptionTypes
    {
        AllDescriptions = 1,
        WareCategoryDescriptions = 2,
        WareDescriptions = 3,
    }
}
