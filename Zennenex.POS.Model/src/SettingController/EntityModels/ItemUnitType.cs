namespace Zennenex.POS.Model.SettingController.EntityModels
{
    /// <summary>
    /// Starts at 1, so zero is not a valid unit type.
    /// </summary>
    public enum ItemUnitType
    {
        Primary = 1,
        Secondary = 2,
        // The names the item-request service (Zennenex.LegacyInventory.Business) uses.
        PrimaryUnitType = Primary,
        SecondaryUnitType = Secondary,
        // The name the control-center branch settings (Zennenex.POS.ControlCenter.Business) use.
        Unit = Primary
    }
}
