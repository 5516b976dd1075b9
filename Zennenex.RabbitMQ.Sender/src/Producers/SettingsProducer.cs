/*
 * Sends each entity through the shared RabbitProducer to the settings fanout exchange, which
 * copies it to every queue bound there.
 */
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Sender.Producers.IProducers;

namespace Zennenex.RabbitMQ.Sender.Producers
{
    public class SettingsProducer : IProducer
    {
        private RabbitProducer _rabbitProducer;

        public SettingsProducer(RabbitProducer rabbitProducer)
        {
            this._rabbitProducer = rabbitProducer;
        }
        public void Publish<T>(T entity)
        {
            _rabbitProducer.PublishWithFanoutExchange(entity, ExchangeConstants.SettingsFanoutExchangeName);
        }
    }
}
