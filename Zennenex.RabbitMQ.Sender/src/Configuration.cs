/*
 * Opens a RabbitMQ connection and one channel from an IConnection's host, user name and password.
 * It then builds a RabbitProducer on that channel and exposes it through the public rabbitProducer
 * field for the exchange-specific producers. Connecting happens in the constructor, so an
 * unreachable broker makes construction throw. Disconnect drops the channel reference, closes the
 * connection if it is open and disposes it.
 */
using RabbitMQ.Client;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.Utility.LogManager;
using System;
using System.Reflection;

namespace Zennenex.RabbitMQ.Sender
{
    public class Configuration
    {
        IConnection rabbitMqConnection = null;
        IModel channel = null;
        public Producers.RabbitProducer rabbitProducer;
        public Configuration(Connections.IConnection connection)
        {
            // Must run first, because the producer is built on the channel that Connect assigns.
            Connect(connection);
            rabbitProducer = new Producers.RabbitProducer(channel);
        }

        void Connect(Connections.IConnection connection)
        {
            try
            {
                var connectionFactory = new ConnectionFactory()
                {
                    HostName = connection.HostName,
                    UserName = connection.UserName,
                    Password = connection.Password
                };
              
                rabbitMqConnection = connectionFactory.CreateConnection();
                channel = rabbitMqConnection.CreateModel();
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }

        }

        public void Disconnect()
        {
            try
            {
                channel = null;
                if (rabbitMqConnection.IsOpen)
                {
                    rabbitMqConnection.Close();
                }
                rabbitMqConnection.Dispose();
                // After this the field is null, so a second Disconnect throws, and that error is
                // logged and rethrown.
                rabbitMqConnection = null;
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
            
        }

    }
}
