namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// How the kitchen printer prints an invoice whose items were edited. The settings table stores
    /// the integer. OldVersion/First are other names the callers use for DefaultMode, Complete for
    /// CurrentVersion.
    /// </summary>
    public enum KitchenPrinterEditedFactureMode
    {
        DefaultMode,
        QuantityDifference,
        NewItemsOnly,
        CurrentVersion,
        OldVersion = DefaultMode,
        First = DefaultMode,
        Complete = CurrentVersion
    }
}
