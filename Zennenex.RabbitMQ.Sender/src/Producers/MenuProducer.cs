/*
 * Forwards each entity to the shared RabbitProducer for the menu fanout exchange, so every queue
 * bound to that exchange gets its own copy.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public class MenuProducer : IProducer
    {
        private RabbitProducer _rabbitProducer;

        public MenuProducer(RabbitProducer rabbitProducer)
        {
            this._rabbitProducer = rabbitProducer;
        }
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.MenuFanoutExchangeName);
        }
    }
}
