/*
 * Publishes objects to RabbitMQ exchanges over one channel. Construction runs the initializer,
 * which declares the exchange of each entry returned by MappingQueueToExchange. The public Publish
 * methods forward to protected senders that mark the message persistent, log the target, serialize
 * the object through SerializationHelper and call BasicPublish. Fanout sends use an empty routing
 * key, and direct sends pass the caller's key. Failures are logged with the method name and
 * rethrown as a plain Exception carrying only the message.
 */
using RabbitMQ.Client;
using Zennenex.RabbitMQ.Common;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Common.Producer;
using Zennenex.Utility.LogManager;
using System;
using System.Reflection;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public class RabbitProducer : BaseRabbitProducer
    {
        public RabbitProducer(IModel channel)
        {
            // Calls the overridden Initializer, so exchange declaration is part of construction
            // and a failure there makes the constructor throw.
            Initializer(channel);
        }
      
        protected override void Initializer(IModel channel)
        {
            base.Initializer(channel);
            // Each mapping's exchange is declared on Channel here, once per RabbitProducer
            // instance.
            foreach (var item in MappingQueueToExchange.Get())
            {
                item.Exchange.Create(Channel);
            }
        }
        protected override void SendMessageWithTopicExchangeByRoutingKey<T>(T message, string routingKey)
        {

        }
        protected override void SendMessageWithFanoutExchange<T>(T message, string exchange)
        {
            try
            {
                var properties = Channel.CreateBasicProperties();
                // Persistent sets delivery mode 2, so the broker writes the message to disk when
                // it lands in a durable queue.
                properties.Persistent = true;
                Logger.SaveInfo(exchange, MethodBase.GetCurrentMethod());
                var body = SerializationHelper.SerializeAndEncryptionObject(message);
                // Fanout exchanges ignore the routing key and copy the message to every bound
                // queue, so an empty key is enough.
                Channel.BasicPublish(exchange: exchange,
                                        routingKey: "",
                                        basicProperties: properties,
                                        body: body);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }
        public void PublishWithFanoutExchange<T>(T entity,string exchange)
        {
            SendMessageWithFanoutExchange<T>(entity, exchange);
        }

        public void PublishWithDirectExchangeByRoutingKey<T>(T entity, string exchange, string routingKey)
        {
            SendMessageWithDirectExchangeByRoutingKey(entity, exchange, routingKey);
        }

        // The Producer used for exchanges of type "DIRECT", In production, we will act tableId as RoutingKey
        protected override void SendMessageWithDirectExchangeByRoutingKey<T>(T message, string exchange, string routingKey)
        {
            try
            {
                var properties = Channel.CreateBasicProperties();
                properties.Persistent = true;
                Logger.SaveInfo(exchange + " -- routingKey=" + routingKey, MethodBase.GetCurrentMethod());
                var body = SerializationHelper.SerializeAndEncryptionObject(message);
                // A direct exchange delivers only to queues bound with exactly this key: for
                // example, key "7" reaches queues bound with "7" and no others.
                Channel.BasicPublish(exchange: exchange,
                                        routingKey: routingKey,
                                        basicProperties: properties,
                                        body: body);
            }
            catch (Exception ex)
            {

                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }
    }
}
