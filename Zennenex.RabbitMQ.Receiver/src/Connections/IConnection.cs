/*
 * Credentials and broker host name that Configuration needs to connect.
 */
namespace Zennenex.RabbitMQ.Receiver.Connections
{
    public interface IConnection
    {
        string UserName { get; }
        string Password { get; }
        string HostName { get; }
    }
}
