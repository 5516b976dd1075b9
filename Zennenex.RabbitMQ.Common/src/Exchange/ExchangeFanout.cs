/*
 * Declares a fanout exchange, whose name is fixed at construction. Create stores the given channel
 * first and then calls ExchangeDeclare on it. A broker error is logged and thrown again as a plain
 * Exception with the same message.
 */
using RabbitMQ.Client;
using Zennenex.Utility.LogManager;
using System;
using System.Reflection;

namespace Zennenex.RabbitMQ.Common.Exchange {
    public class ExchangeFanout : IExchange {
        private IModel channel;
        private string exchangeName;
        public string ExchangeName => this.exchangeName;

        public ExchangeFanout(string exchangeName) {
            this.exchangeName = exchangeName;
        }
        public void Create(IModel channel) {
            this.channel = channel;
            CreateExchangeFanout(exchangeName);
        }

        private void CreateExchangeFanout(string exchangeName) {
            try {
                // The exchange is durable, so it survives broker restarts. A fanout exchange
                // copies each message to every bound queue and ignores routing keys.
                channel.ExchangeDeclare(exchange: exchangeName, type: "fanout", durable: true, false);
            }
            catch (Exception ex) {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw new Exception(ex.Message);
            }
        }

    }
}
