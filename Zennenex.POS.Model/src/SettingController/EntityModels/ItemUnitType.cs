namespace Zennenex.POS.Model.SettingController.EntityModels
{
    /// <summary>
    /// Starts at 1, so zero is not a valid unit type.
    /// </summary>
    public enum ItemUnitType
    {
        Primary = 1,
        Secondary = 2,
        // The names the item-request service (056) uses.
        PrimaryUnitType = Primary,
        SecondaryUnitType = Secondary,
        // The name the control-center branch settings (024) use.
        Unit = Primary
    }
}
