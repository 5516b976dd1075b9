/*
 * Forwards each entity to the shared RabbitProducer for the invoices fanout exchange, so every
 * queue bound to that exchange receives a copy.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public  class InvoicesProducer : IProducer
    {
        private RabbitProducer _rabbitProducer;

        public InvoicesProducer(RabbitProducer rabbitProducer)
        {
            this._rabbitProducer = rabbitProducer;
        }
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.InvoicesFanoutExchangeName);
        }
    }
}
