/*
 * Opens a RabbitMQ connection and channel from the host name and credentials of a supplied
 * connection description, then builds a per-user RabbitConsumer on that channel. Disconnect later
 * closes and releases the connection. Failures in either step are logged and rethrown.
 */
using System;
using System.Reflection;
using RabbitMQ.Client;
using Zennenex.RabbitMQ.Receiver.Connections;
using Zennenex.RabbitMQ.Receiver.Consumers;
using Zennenex.Utility.LogManager;

namespace Zennenex.RabbitMQ.Receiver
{
    public class Configuration
    {
        private global::RabbitMQ.Client.IConnection rabbitMqConnection;

        private IModel channel;

        private RabbitConsumer rabbitConsumer;
        public RabbitConsumer RabbitConsumer => rabbitConsumer;
        /// <summary>
        /// Connect must run first because it assigns the channel that the consumer needs to declare
        /// and bind its queues.
        /// </summary>
        public Configuration(Connections.IConnection connection, int userId)
        {
            Connect(connection);
            rabbitConsumer = new RabbitConsumer(channel, userId);
        }

        private void Connect(Connections.IConnection connection)
        {
            try
            {
                var factory = new ConnectionFactory()
                {
                    HostName = connection.HostName,
                    UserName = connection.UserName,
                    Password = connection.Password
                };

                // CreateConnection throws if the broker can't be reached or rejects the
                // credentials. The catch logs the error and rethrows a plain Exception that
                // carries only the original message.
                rabbitMqConnection = factory.CreateConnection();
                channel = rabbitMqConnection.CreateModel();
            }
            catch (Exception e)
            {
                Logger.SaveError(e, MethodBase.GetCurrentMethod());
                throw new Exception(e.Message);
            }
        }

        public void Disconnect()
        {
            try
            {
                channel = null;
                if (rabbitMqConnection != null)
                {
                    // Close is called only while the connection is open, but Dispose runs either
                    // way. Setting the field to null makes a second Disconnect do nothing.
                    if (rabbitMqConnection.IsOpen)
                        rabbitMqConnection.Close();
                    rabbitMqConnection.Dispose();
                    rabbitMqConnection = null;
                }
            }
            catch (Exception e)
            {
                Logger.SaveError(e, MethodBase.GetCurrentMethod());
                throw new Exception(e.Message);
            }
        }
    }
}
