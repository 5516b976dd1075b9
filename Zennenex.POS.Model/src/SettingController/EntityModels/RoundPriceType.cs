/*
 * Price rounding direction, signed so that ToHigher is 1 and ToLower is -1.
 */
namespace Zennenex.POS.Model.SettingController.EntityModels
{
    public enum RoundPriceType
    {
        ToHigher = 1,
        None = 0,
        ToLower = -1
    }
}
