/*
 * Builds, on the first call, a table that pairs seven queue names with the exchange each queue
 * should be bound to, and keeps it in a static list that later calls return. Six entries use
 * fanout exchanges and have no routing key. The waiter-message entry uses a direct exchange whose
 * key is the name of an enum member. Each InfoQueueToExchange only holds names and an IExchange.
 * Declaring the exchange with IExchange.Create and binding the queue, for example through
 * BaseRabbitConsumer.BindQueueToExchange, is left to the caller.
 */
using Zennenex.RabbitMQ.Common.Consumer;
using Zennenex.RabbitMQ.Common.Exchange;
using System.Collections.Generic;

namespace Zennenex.RabbitMQ.Common.Constants {
    public static class MappingQueueToExchange {
        /// <summary>
        /// Cache shared by every caller of Get. It is empty until the first call fills it.
        /// </summary>
        private static List<InfoQueueToExchange> infoQueueToExchanges = new List<InfoQueueToExchange>();

        public static List<InfoQueueToExchange> Get() {
            // A non-empty list means the table is already built. The same list instance is handed
            // out each time, so a caller that changes it changes what later callers see.
            if (infoQueueToExchanges.Count != 0) {
                return infoQueueToExchanges;
            }
            var invoiceQueueInfo = new InfoQueueToExchange(QueueConstants.InvoicesQueueName, new ExchangeFanout(ExchangeConstants.InvoicesFanoutExchangeName));
            var tablesStatusQueueInfo = new InfoQueueToExchange(QueueConstants.TablesStatusQueueName, new ExchangeFanout(ExchangeConstants.TablesStatusFanoutExchangeName));
            var settingsQueueInfo = new InfoQueueToExchange(QueueConstants.SettingsQueueName, new ExchangeFanout(ExchangeConstants.SettingsFanoutExchangeName));
            var menuQueueInfo = new InfoQueueToExchange(QueueConstants.MenuQueueName, new ExchangeFanout(ExchangeConstants.MenuFanoutExchangeName));
            var changeTableOfFactureQueueInfo = new InfoQueueToExchange(QueueConstants.ChangeTableOfFactureQueueName, new ExchangeFanout(ExchangeConstants.ChangeTableOfFactureFanoutExchangeName));
            // Enum ToString gives the member's name, so the routing key is the text
            // "MessageForWaiterId", not its number 2.
            var messageForWaiterQueueInfo = new InfoQueueToExchange(QueueConstants.MessageForWaiterQueueName, new ExchangeDirect(ExchangeConstants.MessageForWaiterDirectExchangeName), RoutingKeyConstants.MessageForWaiterId.ToString());
            var sessionCloseQueueInfo = new InfoQueueToExchange(QueueConstants.SessionCloseQueueName, new ExchangeFanout(ExchangeConstants.SessionCloseExchangeName));

            infoQueueToExchanges.Add(invoiceQueueInfo);
            infoQueueToExchanges.Add(tablesStatusQueueInfo);
            infoQueueToExchanges.Add(settingsQueueInfo);
            infoQueueToExchanges.Add(menuQueueInfo);
            infoQueueToExchanges.Add(changeTableOfFactureQueueInfo);
            infoQueueToExchanges.Add(messageForWaiterQueueInfo);
            infoQueueToExchanges.Add(sessionCloseQueueInfo);
            return infoQueueToExchanges;
        }
    }
    /// <summary>
    /// RoutingKey stays null for fanout entries. BindQueueToExchange turns null into string.Empty
    /// when it binds.
    /// </summary>
    public class InfoQueueToExchange {
        public InfoQueueToExchange(string queueName, IExchange exchange, string routingKey = null) {
            this.QueueName = queueName;
            this.Exchange = exchange;
            this.RoutingKey = routingKey;
        }
        public string QueueName { get; set; }
        public IExchange Exchange { get; set; }
        public string RoutingKey { get; set; }
    }
}
