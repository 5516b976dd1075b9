/*
 * Supplies the broker host and login credentials that Configuration reads when it connects.
 */
namespace Zennenex.RabbitMQ.Sender.Connections
{
    public interface IConnection
    {
        string UserName { get; }
        string Password { get; }
        string HostName { get; }
    }
}
