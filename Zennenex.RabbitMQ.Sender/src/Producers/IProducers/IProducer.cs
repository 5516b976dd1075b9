/*
 * Common contract: publish one entity of any type to the destination an implementation is bound
 * to.
 */
namespace Zennenex.RabbitMQ.Sender.Producers.IProducers
{
    public interface IProducer
    {
        void Publish<T>(T entity);
    }
}
