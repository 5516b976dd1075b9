/*
 * Base for producers. Initializer stores the channel that Channel exposes, and each subclass
 * implements one send method per exchange type.
 */
using RabbitMQ.Client;

namespace Zennenex.RabbitMQ.Common.Producer {
    public abstract class BaseRabbitProducer {

        private IModel channel;
        protected IModel Channel => channel;
        protected virtual void Initializer(IModel channel) {
            this.channel = channel;
        }
        /// <summary>
        /// This method takes no exchange name, so the implementation must choose the target
        /// exchange itself.
        /// </summary>
        protected abstract void SendMessageWithTopicExchangeByRoutingKey<T>(T message, string routingKey);
        protected abstract void SendMessageWithDirectExchangeByRoutingKey<T>(T message, string exchange, string routingKey);
        /// <summary>
        /// No routing key is passed, since fanout delivery ignores it.
        /// </summary>
        protected abstract void SendMessageWithFanoutExchange<T>(T message, string exchange);

    }
}
