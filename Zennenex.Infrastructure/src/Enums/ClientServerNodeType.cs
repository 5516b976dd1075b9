namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Role of this node in the call center and control center; stored as its number.
    /// </summary>
    public enum ClientServerNodeType
    {
        ClientAndServer = 0,
        Client = 1,
        Server = 2
    }
}
