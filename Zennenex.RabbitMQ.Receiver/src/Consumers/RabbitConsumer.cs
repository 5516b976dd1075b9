/*
 * Declares one queue for each entry in the queue-to-exchange mapping, with the user id as a
 * suffix. Each queue is bound to its exchange, and the queue names are kept for callers.
 */
using RabbitMQ.Client;
using Zennenex.RabbitMQ.Common.Constants;
using Zennenex.RabbitMQ.Common.Consumer;
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Receiver.Consumers
{
    public class RabbitConsumer : BaseRabbitConsumer
    {
        private List<QueueName> _queueNames;
        public List<QueueName> QueueNames => _queueNames;
        private readonly List<InfoQueueToExchange> _infoQueueToExchanges;
        private readonly int _userId;
        /// <summary>
        /// Both fields are set before Initializer runs because it reads the mapping and the user
        /// id.
        /// </summary>
        public RabbitConsumer(IModel channel, int userId) : base()
        {
            _infoQueueToExchanges = MappingQueueToExchange.Get();
            _userId = userId;
            Initializer(channel);
        }

        protected override void Initializer(IModel channel)
        {
            base.Initializer(channel);
            // A fresh list is created, so calling Initializer again replaces the earlier names
            // instead of adding to them.
            _queueNames = new List<QueueName>();

            foreach (var infoQueue in _infoQueueToExchanges)
            {
                var queueName = string.Format("{0}_{1}", infoQueue.QueueName, _userId);
                // For example, queue Orders with routing key Orders for user 7 becomes Orders_7 on
                // both. A null routing key is passed to the binding as null.
                var routingKey = infoQueue.RoutingKey == null ? null : string.Format("{0}_{1}", infoQueue.RoutingKey, _userId);
                CreateQueue(queueName);
                BindQueueToExchange(queueName, infoQueue.Exchange.ExchangeName, routingKey);
                _queueNames.Add(new QueueName { Id = 1, Name = queueName });
            }
        }
    }
}
