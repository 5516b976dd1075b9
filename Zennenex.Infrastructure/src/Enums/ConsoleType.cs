namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Kind of sales console.
    /// </summary>
    public enum ConsoleType
    {
        Normal,
        Cashier,
        Supervisor
    }
}
