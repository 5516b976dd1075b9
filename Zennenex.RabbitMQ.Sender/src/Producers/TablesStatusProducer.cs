/*
 * Sends each entity through the shared RabbitProducer to the tables-status fanout exchange, which
 * copies it to every bound queue.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public  class TablesStatusProducer :IProducer
    {
        private RabbitProducer _rabbitProducer;

        public TablesStatusProducer(RabbitProducer rabbitProducer)
        {
            this._rabbitProducer = rabbitProducer;
        }
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.TablesStatusFanoutExchangeName);
        }

    }
}
