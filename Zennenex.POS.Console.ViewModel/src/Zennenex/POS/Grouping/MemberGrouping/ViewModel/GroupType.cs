/*
 * Member group kinds ManualGroup and SmartGroup, parallel to the ware GroupType's Manual and
 * Smart.
 */
namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel
{
    public enum GroupType
    {
        ManualGroup,
        SmartGroup,
    }
}
