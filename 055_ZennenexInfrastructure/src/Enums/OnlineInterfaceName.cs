namespace Zennenex.Infrastructure.Enums
{
    public enum OnlineInterfaceName
    {
        Telrotec
    }
}
