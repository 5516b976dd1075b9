/*
 * Hands any entity, with the session-close exchange name constant, to the injected
 * RabbitProducer's fanout publish method; that producer is the only state kept.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public class SessionProducer : IProducer
    {
        private readonly RabbitProducer _rabbitProducer;

        public SessionProducer(RabbitProducer rabbitProducer)
        {
            _rabbitProducer = rabbitProducer;
        }


        /// <summary>
        /// T is unconstrained, so every entity type goes to the same exchange.
        /// </summary>
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.SessionCloseExchangeName);
        }
    }
}
