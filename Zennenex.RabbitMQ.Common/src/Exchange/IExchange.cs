/*
 * Common shape of the exchange types: a name, and a Create method that declares the exchange on a
 * given channel.
 */
using RabbitMQ.Client;

namespace Zennenex.RabbitMQ.Common.Exchange {
    public interface IExchange {
        string ExchangeName { get; }
        void Create(IModel channel);
    }
}
