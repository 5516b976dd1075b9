namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Member card reader attached to the console.
    /// </summary>
    public enum CardReaderType
    {
        Keyboard,
        RASTA,
        WBT2000
    }
}
