namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// An online interface by its id, which the console takes for its type: Telrotec is the
    /// Velrabex platform (Zennenex.POS.Online.Lorviro's OnlineInterfaceType.VelraBex, its Velrabex client).
    /// </summary>
    public enum OnlineInterfaceName
    {
        Telrotec = 2
    }
}
