/*
 * Publishes any entity to the change-table-of-facture fanout exchange by forwarding it to a shared
 * RabbitProducer. That producer serializes the entity and sends it as a persistent message with an
 * empty routing key.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public  class ChangeTableOfFactureProducer : IProducer
    {
        private RabbitProducer _rabbitProducer;

        public ChangeTableOfFactureProducer(RabbitProducer rabbitProducer)
        {
            this._rabbitProducer = rabbitProducer;
        }
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.ChangeTableOfFactureFanoutExchangeName);
        }

    }
}
