/*
 * Supplies fixed credentials and takes the broker host name from ConnectionUtility.ServerName. The
 * host name is read again on each access and is not stored.
 */
using Zennenex.Utility;

namespace Zennenex.RabbitMQ.Receiver.Connections
{
    public class ZennenexConnection : IConnection
    {
        public ZennenexConnection()
        {
        }


        public string UserName
        {
            get
            {
                return "rabbitmq";
            }
        }

        public string Password
        {
            get
            {
                return "<password>";
            }
        }

        public string HostName
        {
            get
            {
                return ConnectionUtility.ServerName;
            }
        }
    }
}
