namespace Zennenex.POS.Online.Api.Factories
{
    /// <summary>
    /// Held by the store controller; none of its callers asks anything of it yet.
    /// </summary>
    public class OnlineInterfaceFactory
    {
    }
}
