/*
 * Subscribes to a RabbitMQ direct exchange and passes each message body, decoded as UTF-8, to a
 * caller-supplied callback. The constructor only stores settings. QueueOpen connects, declares the
 * exchange, binds a server-named queue under the routing key and starts consuming. QueueClose,
 * with the finalizer as a fallback, closes the channel and then the connection.
 */
using System;
using System.Text;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;

namespace LanviMex
{   
    public class LanviMex
    {
        public delegate void RecCallBack(String str);

        String host;
        String virtualHost;
        String user;
        String pass;
        String exchaneName;
        String routingKey;

        RecCallBack callBack;

        ConnectionFactory factory;
        IConnection connection;
        IModel channel;

        public LanviMex(String initHost, String initVirtualHost, String initUser, String initPass, String initExchaneName, String initRoutingKey, RecCallBack initCallBack)
        {
            host = initHost;
            virtualHost = initVirtualHost;
            user=initUser;
            pass = initPass;
            exchaneName = initExchaneName;
            routingKey = initRoutingKey;
            callBack = initCallBack;
        }

        public void QueueOpen()
        {
            try
            {
                factory = new ConnectionFactory();
                factory.HostName = host;
                factory.VirtualHost = virtualHost;
                factory.UserName = user;
                factory.Password = pass;
                // After a network failure the client reconnects and restores the channel, retrying
                // every 3 seconds.
                factory.AutomaticRecoveryEnabled = true;
                factory.NetworkRecoveryInterval = TimeSpan.FromSeconds(3);

                connection = factory.CreateConnection();
                channel = connection.CreateModel();

                channel.ExchangeDeclare(exchaneName, "direct");

                // The parameterless declare gets a fresh server-named queue, so only messages
                // published after this binding reach it.
                String queueName = channel.QueueDeclare().QueueName;
                channel.QueueBind(queueName, exchaneName, routingKey);

                var consumer = new EventingBasicConsumer(channel);
                consumer.Received += (model, ea) =>
                {
                    var body = ea.Body.ToArray();
                    var message = Encoding.UTF8.GetString(body);
                    callBack(message);
                };
                // Auto-acknowledge is on, so each message is acked on delivery and is not
                // redelivered if the callback throws.
                channel.BasicConsume(queueName, true, consumer);
            }
            catch (Exception)
            {
                // Releases whatever opened before the failure, then rethrows the original
                // exception.
                QueueClose();
                throw;
            }
        }

        public void QueueClose()
        {
            // Any exception, including null fields when QueueOpen failed early, is swallowed and
            // skips the remaining close.
            try
            {
                channel.Close();
                connection.Close();
            }
            catch (Exception) { }
        }

        ~LanviMex()
        {
            try
            {
                channel.Close();
                connection.Close();
            }
            catch (Exception) { }
        }
    }
}
