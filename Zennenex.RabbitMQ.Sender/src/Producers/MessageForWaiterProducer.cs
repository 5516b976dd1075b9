using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    // The Producer used for exchanges of type "DIRECT", 
    // In production, we will act tableId as RoutingKey
    public class MessageForWaiterProducer : IProducer
    {
        private RabbitProducer _rabbitProducer;
        string routingKey;
        /// <summary>
        /// The routing key is fixed per instance, so each recipient needs its own producer.
        /// </summary>
        public MessageForWaiterProducer(RabbitProducer rabbitProducer,string routingKey)
        {
            _rabbitProducer = rabbitProducer;
            this.routingKey = routingKey;
        }


        public void Publish<T>(T entity)
        {
            // Direct exchange delivers only to queues bound with exactly this key; with no
            // matching binding the message is dropped.
            _rabbitProducer.PublishWithDirectExchangeByRoutingKey(entity, ExchangeConstants.MessageForWaiterDirectExchangeName, routingKey);
        }
    }
}
