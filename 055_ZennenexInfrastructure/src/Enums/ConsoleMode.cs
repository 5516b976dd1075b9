namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Service kind of the sales console; stored in the config file as its number.
    /// </summary>
    public enum ConsoleMode
    {
        Saloon,
        BothNormalAndTelephonic
    }
}
