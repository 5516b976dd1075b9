/*
 * Declares a topic exchange, whose name is fixed at construction. Create stores the given channel
 * first and then calls ExchangeDeclare on it. A broker error is logged and thrown again as a plain
 * Exception with the same message.
 */
using RabbitMQ.Client;
using Zennenex.Utility.LogManager;
using System;
using System.Reflection;

namespace Zennenex.RabbitMQ.Common.Exchange {
    public class ExchangeTopic : IExchange {
        private IModel channel;
        private string exchangeName;
        public string ExchangeName => this.exchangeName;
        public ExchangeTopic(string exchangeName) {
            this.exchangeName = exchangeName;
        }
        public void Create(IModel channel) {
            this.channel = channel;
            CreateExchangeTopic(exchangeName);
        }

        private void CreateExchangeTopic(string exchangeName) {
            try {
                // The exchange is not durable. A topic exchange routes by matching dotted routing
                // keys against binding patterns that use * and #.
                channel.ExchangeDeclare(exchange: exchangeName, type: "topic", durable: false, false);
            }
            catch (Exception ex) {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }

    }
}
