/*
 * Base for consumers that declare and bind queues on one shared channel. A subclass must call
 * Initializer with an open IModel before CreateQueue or BindQueueToExchange, which both use the
 * stored channel. Failures are logged through Logger, then thrown again as a plain Exception
 * carrying only the original message.
 */
using RabbitMQ.Client;
using RabbitMQ.Client.Exceptions;
using Zennenex.Utility.LogManager;
using System;
using System.Reflection;

namespace Zennenex.RabbitMQ.Common.Consumer {
    public abstract class BaseRabbitConsumer {


        /// <summary>
        /// Null until Initializer runs. A call made earlier fails inside the try block and is
        /// logged and rethrown.
        /// </summary>
        private IModel channel;
        protected IModel Channel => channel;
        protected virtual void CreateQueue(string queue) {
            try {
                // The queue is durable, shared and kept with no consumers, so it survives broker
                // restarts and consumer disconnects.
                channel.QueueDeclare(queue: queue, durable: true, exclusive: false, autoDelete: false, arguments: null);
            }
            catch (Exception ex) {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }

        protected virtual void BindQueueToExchange(string queue, string exchange, string routingKey = null) {
            try {
                try {
                    // A null or empty key becomes string.Empty, which fanout exchanges ignore when
                    // routing.
                    channel.QueueBind(queue, exchange, (string.IsNullOrEmpty(routingKey)) ? string.Empty : routingKey);
                }
                catch (OperationInterruptedException ex) {
                    // This exception is logged here and again by the outer catch, which then wraps
                    // its message.
                    Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                    throw ex;
                }
            }
            catch (Exception ex) {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }
        protected virtual void Initializer(IModel channel) {
            this.channel = channel;
        }

    }
}
